/*
 * Holds the current objective as shared static state and turns it into on-screen objective text.
 * SetObjective stores the new value and, when asked for priority, also shows the major objective
 * GUI; GetObjectiveText is read afterwards and maps each value to a fixed string, working out page
 * and generator counts from the current view's progress. The remaining flags are public static
 * state for other code to read and set.
 */
using UnityEngine;

/// <summary>
/// Some structures that are meant to be used in the current objective-based system.
/// </summary>
public static class ObjectiveManager
{
		public static bool playedOutsideWarn = false;
	
		public static bool hideInstruct = false;
		public static bool focusInstruct = false;
	
		public static bool selectInstruct = false;
		
		public static objectives objective = objectives.NOTHING;

		/// <summary>
		/// With no argument the objective becomes FINDKATE. Without priority the change is silent
		/// and only shows up when the text is next read.
		/// </summary>
		public static void SetObjective(objectives pobjective = objectives.FINDKATE, bool priority = false)
		{
				objective = pobjective;
				if (priority)
				{
						Game.gamegui.InitializeGUI("majorobjective",
						                      3f,
						                      GUIManager.displayanimations.FADEINOUT);
				}
		}

		public static string GetObjectiveText()
		{
				switch (objective)
				{
				case objectives.CHARLIE:
						return "Explore the world! \n You're young!";
				case objectives.LEAVE:
						return "Something's downstairs \n investigate";
				case objectives.FINDHOUSE:
						return "Get to Kate's house";
				case objectives.FINDKATE:
						return "Search for Kate's whereabouts";
				case objectives.FINDKATESHORT:
						return "Find Kate";
				case objectives.FINDCLUES:
						return "Search for clues as to \nKate's disappearance";
				case objectives.GATE:
						return "Investigate scream \nbeyond the back gate";
				case objectives.FINDPAGES:
						// The remaining count is needed progress minus current progress, so 8
						// needed and 3 found gives "Find remaining 5 pages".
						return "Find remaining " + (Game.view.necessaryprogress - Game.view.progress) + " pages";
				case objectives.EXPLORE:
						return "Explore the area";
				case objectives.ACTIVATEGENERATORS:
						return "Activate " + (Game.view.necessaryprogress - Game.view.progress) + " generators to \npower the elevator and escape";
				case objectives.ELEVATORESCAPE:
						return "Escape using the elevator \nin the main hall";
				case objectives.SECUREHOUSE:
						// The VR text breaks into three shorter lines instead of two.
						if (GameManager.VREnabled()) {
								return "Secure the house by\nclosing all open\nwindows and doors.";
						}
						return "Secure the house by closing\nall open windows and doors.";
				case objectives.HIDEINROOM:
						// Reading the text has a side effect: each call for this objective sets
						// hideInstruct.
						hideInstruct = true;
						return "Hide in your room";
				case objectives.ESCAPE:
						return "Find a way out of the forest fire";
						//Trial 2
				case objectives.HOMESTEADCLUES:
						return "Explore the farm for clues";
				case objectives.PASSTHROUGHBARN:
						return "Find a way through the barn";
				case objectives.FINDGASCANISTER:
						return "Find gas for the silo generator";
				case objectives.FINDKEYFORGATE:
						return "Find a way through the church \ngate";
				// NOTHING, and any value without its own case, gives an empty string.
				default:
						return string.Empty;
				}
		}
	
		/// <summary>
		/// The different objective states.
		/// </summary>
		public enum objectives : int
		{
				/// <summary>
				/// Values are numbered from 0 in declaration order, so inserting an entry changes
				/// the number of every entry after it.
				/// </summary>
				NOTHING,
				FINDHOUSE,
				FINDKATE,
				FINDCLUES,
				FINDPAGES,
				EXPLORE,
				ACTIVATEGENERATORS,
				ELEVATORESCAPE,
				SECUREHOUSE,
				ESCAPE,
				HIDEINROOM,
				GATE,
				LEAVE,
				FINDKATESHORT,
				CHARLIE,
				HOMESTEADCLUES,
				PASSTHROUGHBARN,
				FINDGASCANISTER,
				FINDKEYFORGATE
		}
}
