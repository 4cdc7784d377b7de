/*
 * Holds CDLoginData entries in a list that starts empty and never null.
 */
using System.Collections.Generic;

namespace tortador
{
    public class CDLoginDataList
    {
        public List<CDLoginData> accList = new List<CDLoginData>();
    }
}
