/*
 * An empty window type derived from ModelWindowBase that adds no behavior.
 */
namespace SelreNor.Raise.Presentation.Controls
{
	internal sealed class EmulationWindow
		: ModelWindowBase
	{
		public EmulationWindow()
		{
		}
	}
}
