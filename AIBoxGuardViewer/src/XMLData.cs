/*
 * Settings that XmlSerializer writes and reads as public fields; any element missing from the file
 * keeps the initializer shown here.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace AIBoxGuardViewer
{
    // XMLに保存するデータ

    public class XMLData : ICloneable
    {
        public bool FormMaximized;
        public object Clone()
        {
            // A shallow copy: the clone shares the same EventListViewColumnWidths list.
            return MemberwiseClone();
        }

        public string AutoLoginUid = "";

        public List<int> EventListViewColumnWidths = new List<int>();

        public string AIBoxIP = "";
        public int AIBoxPort = 8443;
        public bool AIBoxHttps = true;
        public string AIBoxUser = "";
        public string AIBoxPass = "";
        public int AIBoxRtspPort = 5554;

        public string AIBoxMac = "";

        public int EventLogMax = 1000000;
    }
}
