/*
 * Holds a named property value as plain text: a name paired with the value's string form.
 */
namespace dorbevo.Modelling.StateDiagrams
{
    public    class ExtensiblePropertyInstance
    {
        string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        string _ValueAsString;
        public string ValueAsString
        {
            get { return _ValueAsString; }
            set { _ValueAsString = value; }
        }
    }
}
