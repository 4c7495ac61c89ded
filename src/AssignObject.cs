namespace BmCom
{
    /// <summary>
    /// One entry of FormConfigValidator's list: the identifier written to the configuration and
    /// the text shown for it.
    /// </summary>
    public class AssignObject
    {
        public string identifer { get; set; }
        public string Text { get; set; }

        public AssignObject(string _identifer, string _Text)
        {
            identifer = _identifer;
            Text = _Text;
        }
    }
}
