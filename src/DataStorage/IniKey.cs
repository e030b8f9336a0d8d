/*
 * Holds one key of an INI-style section as a name/value pair. Both values start as empty strings,
 * and the name is stored with its spaces removed.
 */
using System;

namespace FendeZo.DataStorage
{
    public class IniKey
    {
        #region Fields (2)

        private string m_Name = string.Empty;
        private string m_Value = string.Empty;

        #endregion Fields

        #region Properties (2)

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                // Only the space character is removed, so "my key" becomes "mykey". A null value
                // throws here because Replace is called on it.
                m_Name = value.Replace(" ", "");
            }
        }

        public string Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }

        #endregion Properties
    }
}
