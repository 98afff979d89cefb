using System;
using System.Runtime.CompilerServices;

namespace Ralsavel.Core.SourceCode
{
    public class CodeRegion
    {
        // private fields
        private int regionStart, regionEnd;

        // private methods
        private void exchangeIfNecessary()
        {
            if (this.regionStart > this.regionEnd)
                MathUtility.Exchange(ref this.regionStart, ref this.regionEnd);
        }
        private void checkRegion(int value, string valueName)
        {
            if (value < 0)
                throw new ArgumentException("The {0} can't be less than zero".FormatString(valueName), valueName);
        }
        private void checkLength(int value)
        {
            if (value < 0)
                throw new ArgumentException("The length can't be less than zero", "value");
        }

        // protected properties & methods
        protected bool IsInitializing { get; set; }
        protected void CheckReadOnly()
        {
            if (this.IsReadOnly)
                throw CodeCheckerException.CreateReadOnlyException(this);
        }

        protected virtual CodeRegion asReadOnly()
        {
            return new CodeRegion(this, true);
        }

        // public properties
        public bool IsReadOnly { get; private set; }

        public int RegionStart
        {
            get { return this.regionStart; }
            set
            {
                this.CheckReadOnly();
                this.checkRegion(value, "RegionStart");
                this.regionStart = value;
                this.exchangeIfNecessary();
            }
        }
        public int RegionEnd
        {
            get { return this.regionEnd; }
            set
            {
                this.CheckReadOnly();
                this.checkRegion(value, "RegionEnd");
                this.regionEnd = value;
                this.exchangeIfNecessary();
            }
        }

        public int StartIndex
        {
            get { return this.RegionStart; }
            set
            {
                this.CheckReadOnly();
                this.Setup(value, value + this.Length);
            }
        }
        public int Length
        {
            get { return this.RegionEnd - this.RegionStart; }
            set
            {
                this.CheckReadOnly();
                this.checkLength(value);
                this.RegionEnd = this.RegionStart + value;
            }
        }

        // constructors
        public CodeRegion(int regionStart, int regionEnd, bool isReadOnly = false)
        {
#if DEBUG
            this.IsInitializing = true;
#endif
            this.RegionStart = this.RegionEnd = regionStart;
            this.RegionEnd = regionEnd;
#if DEBUG
            this.IsInitializing = false;
#endif
            this.IsReadOnly = isReadOnly;
        }
        public CodeRegion(int regionIndex, bool isReadOnly = false) :
            this(regionIndex, regionIndex, isReadOnly)
        {
        }
        public CodeRegion(CodeRegion region, bool isReadOnly = false)
        {
            this.Setup(region);
            this.IsReadOnly = isReadOnly;
        }

        // public methods
        public CodeRegion AsReadOnly()
        {
            return this.asReadOnly();
        }

        public void Setup(int regionStart, int regionEnd)
        {
            this.CheckReadOnly();
            this.RegionStart = this.RegionEnd = regionStart;
            this.RegionEnd = regionEnd;
        }
        public void Setup(int regionIndex)
        {
            this.Setup(regionIndex, regionIndex);
        }
        public void Setup(CodeRegion region)
        {
            this.Setup(region.RegionStart, region.RegionEnd);
        }

        public string GetSubstring(string sourceString)
        {
            if (this.Length >= 1)
                return sourceString.Substring(this.RegionStart, this.Length);
            else
                return String.Empty;
        }

        // search methods
        public bool IsInsideRegion(int position)
        {
            return (position >= 0 && position >= this.RegionStart && position <= this.RegionEnd);
        }
    }
}
