namespace GeekInitiate
{
    public struct Reportstruct
    {
        public string SourceSectorNumber;
        public string DestinationSectorNumber;
        public string Action;
        public string CloneMode;
    }
}
