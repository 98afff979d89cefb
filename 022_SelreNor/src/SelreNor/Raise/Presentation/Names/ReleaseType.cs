/*
 * Enumerates three release stages, Alpha, Beta and Final, valued 0 to 2.
 */
namespace SelreNor.Raise.Presentation.Names
{
    public enum ReleaseType
	{
        Alpha,
        Beta,
        Final,
	}
}
