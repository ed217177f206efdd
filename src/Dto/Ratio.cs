namespace TorraLia.Display.Dto
{
    /// <summary>
    /// Class for ratio
    /// </summary>
    public class Ratio
    {
        #region Properties (4) 

        /// <summary>
        /// Id of ratio in database
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Name of ratio
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description of ratio
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Value of ratio
        /// </summary>
        public double Value { get; set; }

        #endregion Properties 

        #region Methods (1) 

        /// <summary>
        /// Display texte
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The name alone is the display text, so a null Name gives null here.
            return Name;
        }

        #endregion Methods 
    }
}
