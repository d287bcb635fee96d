/*
 * Holds the application's shared settings in the static Xd object and stores them as XML beside
 * the executable. Initialize calls LoadSetting first. If loading fails, SetDefault replaces Xd,
 * the user is told the settings were reset, and SaveSetting writes the defaults back. SaveSetting
 * serializes Xd under a lock. CheckMac compares a given MAC address with the stored AIBoxMac as
 * numbers, so colons, hyphens and letter case don't affect the result.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace AIBoxGuardViewer
{
    public static class AplSet
    {
        public static readonly string AplName = "SECURE AI BOX 監視ビューアー";
        public const string StrModel = "SE-AIBOX-";
        public const string StrModel2 = "SE-AIBOX2-";

        public const int EventLogMaxLimitLow = 1000;
        public const int EventLogMaxLimitUp = 99999999;

        /// <summary>
        /// Built from the startup folder with a backslash, so the settings file always sits next to
        /// the executable.
        /// </summary>
        static readonly string xmlFile = Application.StartupPath + @"\AplSet.xml";
        /// <summary>
        /// LoadSetting and SetDefault replace this as a whole, so a reference to Xd taken earlier
        /// keeps pointing at the old object.
        /// </summary>
        public static XMLData Xd = new XMLData();

        public static bool Mode4ch = false;

        static readonly object SaveSyncObject = new object();

        //-------------------------------------------------------------------------------
        // 保存設定初期化
        //-------------------------------------------------------------------------------
        public static void Initialize()
        {
            // デフォルト値
            if (!LoadSetting())
            {
                SetDefault();
                MessageBox.Show("設定は初期化されました。", AplName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Writing the defaults gives the next start a readable file; if this save fails,
                // LoadSetting can fail again on the next start.
                SaveSetting();
            }
        }

        static void SetDefault()
        {
            // Only the column widths are set here; every other setting takes its field initializer
            // from XMLData.
            Xd = new XMLData{
            EventListViewColumnWidths = new List<int>{150,150,50,150,700},
            };
        }

        //-------------------------------------------------------------------------------
        // 設定呼出
        //-------------------------------------------------------------------------------
        public static bool LoadSetting()
        {
            try
            {
                // A missing file returns false without an error message, so Initialize shows only
                // its reset notice.
                if (!File.Exists(xmlFile))
                    return false;

                // Whitespace is preserved so string settings keep their leading or trailing
                // spaces; the serializer then reads from the root element.
                var doc = new XmlDocument { PreserveWhitespace = true };
                doc.Load(xmlFile);
                using (var nr = new XmlNodeReader(doc.DocumentElement))
                {
                    var se = new XmlSerializer(typeof(XMLData));
                    Xd = (XMLData)se.Deserialize(nr);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // On any read or parse error, Xd keeps its previous value.
                MessageBox.Show("設定ファイルの読み込みに失敗しました。\r\n" + ex.Message,
                    AplName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        //-------------------------------------------------------------------------------
        // 設定保存
        //-------------------------------------------------------------------------------
        public static bool SaveSetting()
        {
            lock (SaveSyncObject)
            {
                try
                {
                    var xs = new XmlSerializer(typeof(XMLData));

                    // FileMode.Create truncates an existing file, and the lock keeps two saves
                    // from writing it at the same time.
                    using (var fs = new FileStream(xmlFile, FileMode.Create))
                    {
                        xs.Serialize(fs, Xd);
                        fs.Close();
                    }

                    return true;

                }
                catch (Exception e)
                {
                    MessageBox.Show("設定保存に失敗しました。\r\n" + e.Message,
                        AplName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return false;
        }

        public static bool CheckMac(string mac)
        {
            // Returns false when either string fails to parse, so a stored address that isn't
            // valid hex matches nothing.
            return MacToNum(mac, out ulong a) && MacToNum(Xd.AIBoxMac, out ulong b) && a.Equals(b);
        }

        static bool MacToNum(string mac, out ulong num)
        {
            num = 0UL;

            try
            {
                // Removes colons and hyphens, then parses the rest as hexadecimal, so
                // 00-1A-2B-3C-4D-5E becomes 001A2B3C4D5E, which is 0x1A2B3C4D5E. Inner separators
                // such as dots make the parse fail, and a null string throws, is logged and
                // returns false.
                return ulong.TryParse(mac.Replace(":", "").Replace("-", ""), NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out num);
            }
            catch (Exception e) { CommonFunc.ErrLogWrite(e); }
            return false;
        }

    }
}
