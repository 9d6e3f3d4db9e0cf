/*
 * Mutable holder pairing a rule id with a description; setters store any value unchecked.
 */
namespace Fox.ORM.Classes
{
    public class GDPRVisitTypeDetail
    {
        /// <summary>
        /// Unset values stay -1 and an empty string.
        /// </summary>
        private int _RuleId = -1;
        private string _Description = "";

        public int RuleId
        {
            get { return _RuleId; }
            set { _RuleId = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }

}
