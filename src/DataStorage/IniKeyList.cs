using System.Collections.Generic;

namespace FendeZo.DataStorage
{
    /// <summary>
    /// The keys of an IniSection, in the order they were added.
    /// </summary>
    public class IniKeyList : List<IniKey>
    {
    }
}
