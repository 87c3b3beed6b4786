namespace RENNOTIA.Model
{
    /// <summary>
    /// One entry of a list or combo box: the shown Text and the Value behind it.
    /// </summary>
    public class MyItem
    {
        public string Text { get; set; }

        public object Value { get; set; }

        public bool Checked { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
