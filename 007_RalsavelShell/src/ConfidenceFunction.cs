/*
 * Delegate type that combines two confidence factors into one resulting factor.
 */
namespace Ralsavel.Shell
{
    public delegate ConfidenceFactor ConfidenceFunction(ConfidenceFactor confidenceFactor1, ConfidenceFactor confidenceFactor2);
}
