using System;

namespace jalmeBex.Base.ValueObject
{
    /// <summary>
    /// The content of one control of a report form, with its rich-text XML.
    /// </summary>
    [Serializable]
    public class clsGLS_DetailReocrdInfo_VO
    {
        public string RecordID;
        public string ControlID;
        public string Ctl_Content;
        public string Ctl_Content_XML;
    }
}
