/*
 * Holds a fixed list of tip texts and returns one chosen at random. The list is private and is
 * read only by GetRandomTip.
 */
using UnityEngine;

public static class TipsManager {
	//Holds all in-game tips & messages 
	static string[] tips = {
		"Night shift workers at the old Kullman Mines  often reported hearing crying from deep inside the mine's tunnels. Though many search parties were sent into the tunnels, no one was ever found.",
		"Established in 1881 as a trading post along a Rocky Mountain trail, Oakside has since become a popular village for those looking for an escape from the noise and commotion of urban living.",
		"Prior to being incorporated as a village, a collection of settlements took root around the Oakside trading post. From there, entrepreneurs began their foray into the mountains in search of wealth.",
		"Kullman Mines, established in 1895, would eventually become the most successful enterprise in Oakside providing employment to a large number of families within the community.",
		"As reports of missing surveyors and prospectors rapidly escalated in the spring of 1901, police mandated that all intended routes of travel must be given to police prior to departure.",
		"Following the closure of the mines, many families left Oakside. Only recently has the community bounced back through its successful marketing as a relaxing summer getaway.",
		"Prior to a tragic arson incident that stunned the community, many Oakside residents reported the purported victim of the blaze acting strange and withdrawn from his neighbors.",
		"Like many mountain towns, Oakside has maintained a long history of disappearances among its residents. Oddly though, very few remains have ever been recovered.",
		"Area mountaineers will often use their bright flashlights to stun and scare off invasive animals such as raccoons and coyotes from scavenging through their supplies at night.",
		"After an area hiker failed to report back in to park staff, rangers feared an undernourished bear may be roaming the park area. After several failed attempts, the bear was never tracked.",
		"Soon after Oakside opened its first campground, many residents reported a night prowler stalking their homes. The reports continued for years until coming to a quick and sudden end.",
		"As Oakside Park began to expand, campers reported children playing outside their tents at night. Though the children were never identified, complaints resulted in a strict campsite curfew.",
		"While Oakside experiences little activity during the winter, the summer months bring a flurry of visitors seeking its beautiful trails and enticing festivals.",
		"While once a prominent hunting ground, Oakside Park now prides itself as a charming recreational area for families.",
		"During some of the hotter and drier days of summer, park officials will often enforce a fire ban, much to the displeasure of eager campers.",
		"With Oakside housing prices on the rise, many longtime residents are putting their homes up for sale in hopes of gaining a substantial profit and relocating closer to the foothills.",
		"While graffiti artists were once prominently vandalizing the park with erratic markings, incidents have taken a sharp drop- which park officials credit to a stern crackdown on park loitering."};
	/// <summary>
	/// Each call draws on its own, so two calls in a row can return the same tip.
	/// </summary>
	public static string GetRandomTip(){
		// Random.Range with int arguments excludes the upper bound, so it yields 0 to 16, one
		// index for each of the 17 entries. Because the bound is a literal, it has to change
		// whenever tips are added or removed.
		return tips[Random.Range(0,17)];
	}
}
