namespace TorraLia.Display.Dto
{
    /// <summary>
    /// Class for resolution
    /// </summary>
    public class Resolution
    {
        #region Properties (10) 

        /// <summary>
        /// Id of resolution in database
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Group of resolution
        /// </summary>
        public Ratio Group { get; set; }

        /// <summary>
        /// Name of resolution
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description of resolution
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Width of resolution
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// Height of resolution
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// Name of resolution complete
        /// </summary>
        public string NameComplete => $"{Name} ({WidthHeight})";

        /// <summary>
        /// Name of resolution group
        /// </summary>
        public string GroupName => Group.Name;

        /// <summary>
        /// Basic description for width and height
        /// </summary>
        public string WidthHeight => $"{Width} x {Height}";

        /// <summary>
        /// Count of pixels for each resolution
        /// </summary>
        public int PixelsCount => Width * Height;

        #endregion Properties 

        #region Methods (1) 

        /// <summary>
        /// Display text
        /// </summary>
        /// <returns></returns>
        public override string ToString() => Name;

        #endregion Methods 
    }
}
