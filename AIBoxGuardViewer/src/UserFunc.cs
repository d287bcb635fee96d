/*
 * Keeps the user accounts and the logged-in user in shared static state, and stores the accounts
 * in a hidden file next to the executable. SaveUsers serializes the list with BinaryFormatter,
 * AES-encrypts it with a newly generated key and IV, and writes the key, IV and ciphertext in that
 * order. LoadUsers reads that layout back, decrypts it and deserializes it through a binder that
 * admits only the user types. Program.Main calls LoadUsers at start; if loading fails or no admin
 * exists, it clears Users, adds an admin and calls SaveUsers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;



namespace AIBoxGuardViewer
{
    //ログインユーザー情報

    public static class UserFunc
    {
        [Serializable()]
        public class Userinfo
        {
            public string Uid = "";
            public string Pass = "";
            public Permisson Perm = Permisson.Admin;		//ユーザーレベル
        }

        /// <summary>
        /// The numeric order View &lt; Use &lt; Admin matters, because ContainAdmin compares levels
        /// with &gt;=.
        /// </summary>
        public enum Permisson {View = 0, Use = 1, Admin = 2}	//0:閲覧，1:通常，2:管理者

        public static class PermissonHelper
        {
            public static Dictionary<Permisson, string> Labels = new Dictionary<Permisson, string>
            {
                {Permisson.View, "閲覧" },
                {Permisson.Use, "一般" },
                {Permisson.Admin, "管理者" }
            };
        }

        private static readonly string UserFile = System.Windows.Forms.Application.StartupPath + @"\users";
        /// <summary>
        /// LoadUsers replaces this list with a new instance, so any reference to the old list taken
        /// before a load goes stale.
        /// </summary>
        public static List<Userinfo> Users = new List<Userinfo>();
        /// <summary>
        /// Program.Main sets this on auto-login or after the admin is first registered. When it is
        /// null, LoginUserID gives "" for event logs.
        /// </summary>
        public static Userinfo LoginUser = null;

        public static string LoginUserID
        {
            get
            {
                if (LoginUser == null)
                    return "";

                return LoginUser.Uid;
            }
        }

        public static bool ContainAdmin
        {
            get
            {
                bool ret = false;

                foreach (Userinfo u in Users)
                {
                    // Null entries are skipped, so an empty list or one with only null entries
                    // reports no admin.
                    if (u != null && u.Perm >= Permisson.Admin)
                    {
                        ret = true;
                        break;
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Returns true only when the file exists, is non-empty and decodes fully. A missing file
        /// returns false with no message, while a read or decode error is logged and shown. Users
        /// is assigned only on success, so on false it keeps its earlier contents.
        /// </summary>
        public static bool LoadUsers()
        {
            try
            {
                if (File.Exists(UserFile))
                {
                    FileInfo fi = new FileInfo(UserFile);

                    if (fi.Length > 0L)
                    {
                        Users = DecryptFromFile(UserFile);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                CommonFunc.ErrLogWrite(ex);

                MessageBox.Show("ユーザー情報が正しく読み込めませんでした。",AplSet.AplName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }

        public static bool SaveUsers()
        {
            try
            {
                EncryptAndSaveToFile(Users, UserFile);

                return true;
            }
            catch (System.Exception ex)
            {
                CommonFunc.ErrLogWrite(ex);

                MessageBox.Show("ユーザー情報の保存に失敗しました。", AplSet.AplName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }

        private static void EncryptAndSaveToFile(List<Userinfo> data, string file)
        {
            using (Aes aesAlg = Aes.Create())
            {
                // A new key and IV are made on each save, so each write changes the whole file.
                aesAlg.Key = GenerateKey();
                aesAlg.IV = GenerateIV();

                byte[] encryptedData = EncryptData(SerializeData(data), aesAlg.Key, aesAlg.IV);

                if (File.Exists(file))
                {
                    // Windows refuses to overwrite a read-only file, or a hidden file opened
                    // without the hidden flag, so both flags are cleared before FileMode.Create
                    // truncates the file.
                    File.SetAttributes(file, File.GetAttributes(file) & ~(FileAttributes.ReadOnly | FileAttributes.Hidden));
                }

                using (FileStream fs = new FileStream(file, FileMode.Create))
                {
                    fs.Write(aesAlg.Key, 0, aesAlg.Key.Length);
                    fs.Write(aesAlg.IV, 0, aesAlg.IV.Length);
                    fs.Write(encryptedData, 0, encryptedData.Length);
                }

                File.SetAttributes(file, File.GetAttributes(file) | FileAttributes.Hidden);
            }
        }

        private static byte[] SerializeData(List<Userinfo> data)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(ms, data);
                return ms.ToArray();
            }
        }

        private static byte[] EncryptData(byte[] data, byte[] key, byte[] iv)
        {
            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = key;
                aesAlg.IV = iv;

                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, aesAlg.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        csEncrypt.Write(data, 0, data.Length);
                    }

                    // This runs after the CryptoStream is disposed, because disposing it writes
                    // the final padded block. For example, 40 serialized bytes become 48 bytes of
                    // ciphertext.
                    return msEncrypt.ToArray();
                }
            }
        }

        private static byte[] GenerateKey()
        {
            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.GenerateKey();
                return aesAlg.Key;
            }
        }

        private static byte[] GenerateIV()
        {
            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.GenerateIV();
                return aesAlg.IV;
            }
        }

        private static List<Userinfo> DecryptFromFile(string file)
        {
            using (FileStream fs = new FileStream(file, FileMode.Open))
            {
                // The sizes 32 and 16 match the default 256-bit AES key and 128-bit block that
                // GenerateKey and GenerateIV produce on save.
                byte[] key = new byte[32];
                fs.Read(key, 0, key.Length);

                byte[] iv = new byte[16];
                fs.Read(iv, 0, iv.Length);

                // An 80-byte file leaves 80 - 32 - 16 = 32 ciphertext bytes. A file under 48 bytes
                // gives a negative size and throws, which LoadUsers reports as a load failure.
                byte[] encryptedData = new byte[fs.Length - key.Length - iv.Length];
                fs.Read(encryptedData, 0, encryptedData.Length);

                return DeserializeData(DecryptData(encryptedData, key, iv));
            }
        }

        private static byte[] DecryptData(byte[] data, byte[] key, byte[] iv)
        {
            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = key;
                aesAlg.IV = iv;

                using (MemoryStream msDecrypt = new MemoryStream(data))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, aesAlg.CreateDecryptor(), CryptoStreamMode.Read))
                    {
                        using (MemoryStream msPlain = new MemoryStream())
                        {
                            // If the key or data do not match, the padding check here throws a
                            // CryptographicException, which reaches LoadUsers' catch.
                            csDecrypt.CopyTo(msPlain);
                            return msPlain.ToArray();
                        }
                    }
                }
            }
        }

        private static List<Userinfo> DeserializeData(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream(data))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // The binder checks every type name in the stream before any object is created.
                formatter.Binder = new UserinfoBinder();
                return (List<Userinfo>)formatter.Deserialize(ms);
            }
        }

        //ユーザー情報の型のみ復元を許可
        private sealed class UserinfoBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(Userinfo).FullName) return typeof(Userinfo);
                // The array is allowed because List<Userinfo> serializes its internal item array.
                // Permisson is allowed for the Perm field.
                if (typeName == typeof(Userinfo[]).FullName) return typeof(Userinfo[]);
                if (typeName == typeof(Permisson).FullName) return typeof(Permisson);
                // This is a prefix match on the generic type name, so the assembly version and key
                // that follow the comma are not checked.
                if (typeName.StartsWith("System.Collections.Generic.List`1[[" + typeof(Userinfo).FullName + ",", StringComparison.Ordinal))
                    return typeof(List<Userinfo>);

                // Any other type stops deserialization, and LoadUsers treats this like any other
                // load error.
                throw new SerializationException("許可されていない型です: " + typeName);
            }
        }
    }
}
