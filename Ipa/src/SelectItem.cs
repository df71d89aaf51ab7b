namespace Ipa
{
    /// <summary>
    /// One row of the object query: a property name and the value the user enters for it.
    /// </summary>
    public class SelectItem
    {
        public SelectItem(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public string Value { get; set; }
    }
}
