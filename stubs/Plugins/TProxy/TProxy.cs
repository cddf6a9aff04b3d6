// Stand-in for the TProxy namespace (unidentified asset): SlenderMan.cs imports it and uses none of its types.
namespace TProxy
{
	static class Namespace
	{
	}
}
