/*
 * Groups a section name with its list of keys. Reading Keys never yields null: the getter builds
 * an empty IniKeyList on first access, and again after null has been assigned.
 */
namespace FendeZo.DataStorage
{
    public class IniSection
    {
        #region Fields (2)

        private IniKeyList m_Keys;
        private string m_Name = string.Empty;

        #endregion Fields

        #region Properties (2)

        public IniKeyList Keys
        {
            get
            {
                if (m_Keys == null)
                {
                    m_Keys = new IniKeyList();
                }
                return m_Keys;
            }
            set
            {
                m_Keys = value;
            }
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                // Unlike IniKey.Name, the section name is stored exactly as given, spaces
                // included.
                m_Name = value;
            }
        }

        #endregion Properties
    }
}
