namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// One USB hub as WMI lists it (Win32_USBHub): the workstation looks for the hand-held probe
    /// in its description.
    /// </summary>
    internal class USBDeviceInfo
    {
        public USBDeviceInfo(string p_strDeviceID, string p_strPnpDeviceID, string p_strDescription)
        {
            this.DeviceID = p_strDeviceID;
            this.PnpDeviceID = p_strPnpDeviceID;
            this.Description = p_strDescription;
        }

        public string DeviceID { get; private set; }
        public string PnpDeviceID { get; private set; }
        public string Description { get; private set; }
    }
}
