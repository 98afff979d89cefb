/*
 * Pairs a found region with its region type. The parameterless constructor marks a miss with type
 * None and a null Region, which IsFound reports as false.
 */
namespace Ralsavel.Core.SourceCode
{
    public sealed class CodeRegionSearchResult
    {
        // public properties
        public CodeRegion Region { get; private set; }
        public CodeRegionType RegionType { get; private set; }
        public bool IsFound { get { return this.RegionType != CodeRegionType.None; } }

        // public constructors
        public CodeRegionSearchResult(CodeRegion region, CodeRegionType regionType)
        {
            this.Region = region;
            this.RegionType = regionType;
        }
        public CodeRegionSearchResult()
        {
            this.RegionType = CodeRegionType.None;
        }
    }
}
