namespace Fox.ORM
{
    public partial class CheckinStage
    {
        /// <summary>
        /// Whether the stage is ticked in a list; a plain property, neither mapped nor saved.
        /// </summary>
        public bool IsChecked { get; set; }
    }
}
