namespace COLSTray
{
    /// <summary>
    /// One key in the key pickers: the combo boxes bind Number as the value and Display as the text.
    /// </summary>
    public class KeyItem
    {
        public string Number { get; set; }

        public string Acronym { get; set; }

        public string Display
        {
            get { return (Number + " " + Acronym).Trim(); }
        }
    }
}
