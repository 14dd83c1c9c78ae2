/*
 * A serializable data holder with seven string properties. Each property reads and writes its
 * backing field directly, with no checks, so any text is kept verbatim.
 */
using System;

namespace costassistant.model
{
    [Serializable()]
    public class OddCaculate
    {
        string _projectName;

        public string projectName
        {
            get { return _projectName; }
            set {
                _projectName = value;
            }
        }
        string _oddProjectName;

        public string oddProjectName
        {
            get { return _oddProjectName; }
            set { _oddProjectName = value; }
        }
        string _formula;

        public string formula
        {
            get { return _formula; }
            set { _formula = value; }
        }
        string _unit;

        public string unit
        {
            get { return _unit; }
            set { _unit = value; }
        }
        /// <summary>
        /// The quantity is text too, so it is not parsed or range-checked here.
        /// </summary>
        string _quantity;

        public string quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }
        string _comment;

        public string comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        /// <summary>
        /// A string rather than a bool, so no flag values are defined by this class; callers decide
        /// what text marks it.
        /// </summary>
        string _isCaculate;

        public string isCaculate
        {
            get { return _isCaculate; }
            set { _isCaculate = value; }
        }
    }
}
