/*
 * Runs a license activation dialog. On load it reads a processor identifier through WMI. When
 * Register is clicked it builds a URL from the product id, the user credential, that identifier
 * and the typed key, downloads an XML reply, fills a LicenseInfo from it and recomputes an MD5
 * checksum over selected fields. If the reply's status matches the expected value and the
 * checksums agree, the raw reply is compressed, AES-encrypted, written to the current user's
 * registry and exposed through Details, State and Succeeded before the form closes. Callers read
 * those three properties after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Management;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace App.Records
{
    public class ActivationForm : Form
    {
        /// <summary>
        /// Set by OnFormLoad, which runs before the user can click Register, so the URL built in
        /// OnRegisterClick sees the WMI value or its fallback.
        /// </summary>
        private string processorId;
        /// <summary>
        /// Copied from the text boxes only after both have passed the emptiness checks in
        /// OnRegisterClick.
        /// </summary>
        private string licenseKey;
        private string userCredential;
        /// <summary>
        /// Results for the caller. They are set only on a successful activation; OnExitClick sets
        /// succeeded to false.
        /// </summary>
        private LicenseInfo details;
        private bool succeeded;
        private ActivationState state;
        private string productId;
        /// <summary>
        /// Subkey under HKEY_CURRENT_USER that SaveLicense opens or creates.
        /// </summary>
        private string registryPath;
        private IContainer components;
        private Label licenseKeyLabel;
        private Label userCredentialLabel;
        private TextBox licenseKeyTextBox;
        private TextBox userCredentialTextBox;
        private Button registerButton;
        private Button exitButton;
        private LinkLabel getKeyNameLinkLabel;

        public LicenseInfo Details
        {
            get { return details; }
            set { details = value; }
        }

        public bool Succeeded
        {
            get { return succeeded; }
            set { succeeded = value; }
        }

        public ActivationState State
        {
            get { return state; }
            set { state = value; }
        }

        /// <summary>
        /// Fields start from StringTable values; processorId is replaced during Load and the key
        /// and credential when Register is clicked.
        /// </summary>
        public ActivationForm()
        {
            processorId = StringTable.GetText2();
            licenseKey = StringTable.GetText2();
            userCredential = StringTable.GetText2();
            productId = StringTable.GetText1308();
            registryPath = StringTable.GetText1309();

            InitializeComponent();
        }

        /// <summary>
        /// The output is Base64 of a 4-byte prefix holding the UTF-8 byte count, followed by the
        /// gzip data. For "abc" the prefix holds 3 (bytes 03 00 00 00 on little-endian machines).
        /// Decompress relies on this layout to size its buffer.
        /// </summary>
        public string Compress(string text)
        {
            byte[] buffer = Encoding.UTF8.GetBytes(text);
            var memoryStream = new MemoryStream();
            // leaveOpen is true so memoryStream is still readable after the gzip stream is
            // disposed. Disposing the gzip stream is what writes its final block and footer.
            using (var gZipStream = new GZipStream(memoryStream, CompressionMode.Compress, true))
            {
                gZipStream.Write(buffer, 0, buffer.Length);
            }

            memoryStream.Position = 0;

            var compressedData = new byte[memoryStream.Length];
            memoryStream.Read(compressedData, 0, compressedData.Length);

            var gZipBuffer = new byte[compressedData.Length + 4];
            Buffer.BlockCopy(compressedData, 0, gZipBuffer, 4, compressedData.Length);
            // The length is of the UTF-8 bytes, not the characters: "é" records 2.
            Buffer.BlockCopy(BitConverter.GetBytes(buffer.Length), 0, gZipBuffer, 0, 4);
            return Convert.ToBase64String(gZipBuffer);
        }

        private void SaveLicense(string text)
        {
            string keyPath = registryPath;
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyPath).SetValue(StringTable.GetText1310(), text, Microsoft.Win32.RegistryValueKind.String);
        }

        /// <summary>
        /// Reverses Compress: it reads the 4-byte length, copies the remaining bytes into a stream,
        /// rewinds it and inflates into a buffer of exactly that length.
        /// </summary>
        public string Decompress(string compressedText)
        {
            byte[] gZipBuffer = Convert.FromBase64String(compressedText);
            using (var memoryStream = new MemoryStream())
            {
                int dataLength = BitConverter.ToInt32(gZipBuffer, 0);
                memoryStream.Write(gZipBuffer, 4, gZipBuffer.Length - 4);

                var buffer = new byte[dataLength];

                // Rewinding is needed because the preceding Write left the position at the end of
                // the stream.
                memoryStream.Position = 0;
                using (var gZipStream = new GZipStream(memoryStream, CompressionMode.Decompress))
                {
                    gZipStream.Read(buffer, 0, buffer.Length);
                }

                return Encoding.UTF8.GetString(buffer);
            }
        }

        /// <summary>
        /// Hashes the bytes of valueData in the system's ANSI code page (Encoding.Default). Each of
        /// the 16 hash bytes is formatted with the StringTable format string and the results are
        /// concatenated, so non-ASCII input may hash differently on machines with different code
        /// pages.
        /// </summary>
        public string ComputeMd5(string valueData)
        {
            byte[] md5sum = default(byte[]);
            md5sum = System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.Default.GetBytes(valueData));
            System.Text.StringBuilder sprintfConvert = default(System.Text.StringBuilder);
            sprintfConvert = new System.Text.StringBuilder();
            for (int i = 0; i <= md5sum.Length - 1; i++)
            {
                sprintfConvert.Append(md5sum[i].ToString(StringTable.GetText1311()));
            }
            return sprintfConvert.ToString();
        }

        private void OnGetKeyLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void OnExitClick(object sender, EventArgs e)
        {
            Succeeded = false;
            Close();
        }

        /// <summary>
        /// Returns the body only for a 200 response. Any other status, or any exception, gives
        /// null, which OnRegisterClick treats as no reply.
        /// </summary>
        private string DownloadString(string url)
        {
            string result = null;

            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3;

                // SecurityProtocol is process-wide, so this assignment also affects other requests
                // made later in the process.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 |
                                                  SecurityProtocolType.Tls11;

                var request = (HttpWebRequest)WebRequest.Create(url);
                var response = (HttpWebResponse)request.GetResponse();

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    Stream receiveStream = response.GetResponseStream();

                    StreamReader readStream = null;

                    // With no charset in the response, StreamReader uses its default decoding;
                    // otherwise the declared charset is used.
                    if (response.CharacterSet == null)
                    {
                        readStream = new StreamReader(receiveStream);
                    }
                    else
                    {
                        readStream = new StreamReader(receiveStream, Encoding.GetEncoding(response.CharacterSet));
                    }

                    result = readStream.ReadToEnd();

                    response.Close();
                    readStream.Close();
                }
            }
            catch
            {
                // Eater
            }

            return result;
        }

        /// <summary>
        /// Any failure from encryption through the field reads goes to the outer catch, which shows
        /// the GetText1333 message. A status or checksum mismatch shows GetText1332, and an empty
        /// or null reply shows GetText1334.
        /// </summary>
        private void OnRegisterClick(object sender, EventArgs e)
        {
            var licenseData = StringTable.GetText2();

            if (string.IsNullOrEmpty(licenseKeyTextBox.Text))
            {
                MessageBox.Show(this, StringTable.GetText1312(), StringTable.GetText1313(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                licenseKeyTextBox.Focus();
                return;
            }
            else if (string.IsNullOrEmpty(userCredentialTextBox.Text))
            {
                MessageBox.Show(StringTable.GetText1314(), StringTable.GetText1313(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                userCredentialTextBox.Focus();
                return;
            }
            else
            {
                licenseKey = licenseKeyTextBox.Text;
                userCredential = userCredentialTextBox.Text;
            }

            if (!string.IsNullOrEmpty(licenseKey) && !string.IsNullOrEmpty(userCredential))
            {
                LicenseInfo info = new LicenseInfo();

                string encryptedLicense = StringTable.GetText2();
                string url = StringTable.GetText1315() + productId + StringTable.GetText1316() + userCredential + StringTable.GetText1317() + processorId + StringTable.GetText1318() + licenseKey;
                try
                {
                    licenseData = DownloadString(url);

                }
                catch
                {
                    // eater
                }

                if (!string.IsNullOrEmpty(licenseData))
                {
                    try
                    {
                        // What gets stored is Encrypt(Compress(reply)). Reading it back requires
                        // Base64 decoding, AES decryption with the same key derivation, UTF-16
                        // decoding, and then Decompress.
                        encryptedLicense = Encrypt(Compress(licenseData));

                        string localChecksum = StringTable.GetText2();

                        XDocument xDoc = XDocument.Parse(licenseData);
                        if (xDoc != null)
                        {

                            // Each matching element overwrites info and localChecksum, so with
                            // several elements the last one decides. With none, Status keeps its
                            // default and the check below goes to the mismatch message. A missing
                            // child element makes Element return null, and .Value then throws into
                            // the outer catch.
                            foreach (XElement xElement in xDoc.Root.Elements(StringTable.GetText1319()))
                            {
                                info.CustomerName = xElement.Element(StringTable.GetText1320()).Value.ToString();
                                info.StatusMessage = xElement.Element(StringTable.GetText1321()).Value.ToString();
                                info.ExpiryDate = xElement.Element(StringTable.GetText1322()).Value.ToString();
                                info.Email = xElement.Element(StringTable.GetText1323()).Value.ToString();
                                info.LicenseKey = xElement.Element(StringTable.GetText1324()).Value.ToString();
                                info.ProductName = xElement.Element(StringTable.GetText1325()).Value.ToString();
                                info.ComputerList = xElement.Element(StringTable.GetText1326()).Value.ToString();
                                info.Checksum = xElement.Element(StringTable.GetText1327()).Value.ToString();


                                // The checksum input is a fixed StringTable value, then
                                // CustomerName, LicenseKey, ProductName and ComputerList, then the
                                // same fixed value again. Lowercasing first makes the hash ignore
                                // field case. Uppercasing the hex means the server's Checksum must
                                // be uppercase to compare equal.
                                localChecksum = StringTable.GetText1102() + info.CustomerName + info.LicenseKey + info.ProductName + info.ComputerList + StringTable.GetText1102();
                                localChecksum = localChecksum.ToLower();
                                localChecksum = ComputeMd5(localChecksum);
                                localChecksum = localChecksum.ToUpper();

                                info.Status = xElement.Element(StringTable.GetText1328()).Value.ToString();
                                info.EncryptedLicense = encryptedLicense;
                            }
                        }

                        try
                        {

                            if (info.Status == StringTable.GetText1329() && info.Checksum == localChecksum)
                            {
                                // The license is saved before the success message, so the registry
                                // value is written even if the user closes the message box some
                                // other way.
                                SaveLicense(encryptedLicense);

                                MessageBox.Show(StringTable.GetText1330(), StringTable.GetText1331(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                // Set before Close so a caller reading them after the dialog
                                // closes sees the activated values.
                                Details = info;
                                State = new ActivationState { ProductTitle = info.ProductName };
                                Succeeded = true;
                                Close();
                            }
                            else
                            {
                                MessageBox.Show(StringTable.GetText1332(), StringTable.GetText1331(), MessageBoxButtons.OK, MessageBoxIcon.Question);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, StringTable.GetText1331(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    catch
                    {
                        MessageBox.Show(StringTable.GetText1333(), StringTable.GetText1331(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                else
                {
                    MessageBox.Show(StringTable.GetText1334(), StringTable.GetText1331(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            else
            {
                MessageBox.Show(StringTable.GetText1335(), StringTable.GetText1331(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Derives key and IV with PBKDF2 (Rfc2898DeriveBytes) from a StringTable password and a
        /// fixed salt. The plaintext is encoded as UTF-16 and the ciphertext is returned as Base64.
        /// </summary>
        private static string Encrypt(string plainText)
        {
            string cryptPassword = StringTable.GetText1336();

            byte[] plainBytes = Encoding.Unicode.GetBytes(plainText);

            using (Aes encryptor = Aes.Create())
            {
                Rfc2898DeriveBytes passwordBytes =
                     new Rfc2898DeriveBytes(cryptPassword, Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
                // Both values come from one derived byte stream: the first 32 bytes become the key
                // and the next 16 the IV. Swapping these two lines would change both values and
                // break decryption of stored licenses.
                encryptor.Key = passwordBytes.GetBytes(32);
                encryptor.IV = passwordBytes.GetBytes(16);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(plainBytes, 0, plainBytes.Length);
                        // Closing the CryptoStream flushes the final padded block before
                        // ms.ToArray reads the ciphertext.
                        cs.Close();
                    }
                    plainText = Convert.ToBase64String(ms.ToArray());
                }
            }

            return plainText;
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                // If the query returns several objects, the last one's property wins. Any failure,
                // including a missing property, falls back to the fixed GetText1340 value.
                System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(StringTable.GetText1338());

                foreach (System.Management.ManagementObject wmi in searcher.Get())
                {
                    processorId = wmi[StringTable.GetText1339()].ToString();
                }
            }
            catch
            {
                processorId = StringTable.GetText1340();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two labeled text boxes, Register and Exit buttons and a link label. It wires
        /// Register, Exit, the link and the form's Load event to the handlers above, with every
        /// name and caption taken from StringTable.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationForm));
            this.licenseKeyLabel = new System.Windows.Forms.Label();
            this.userCredentialLabel = new System.Windows.Forms.Label();
            this.licenseKeyTextBox = new System.Windows.Forms.TextBox();
            this.userCredentialTextBox = new System.Windows.Forms.TextBox();
            this.registerButton = new System.Windows.Forms.Button();
            this.exitButton = new System.Windows.Forms.Button();
            this.getKeyNameLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();

            this.licenseKeyLabel.AutoSize = true;
            this.licenseKeyLabel.Font = new System.Drawing.Font(StringTable.GetText0(), 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.licenseKeyLabel.Location = new System.Drawing.Point(14, 27);
            this.licenseKeyLabel.Name = StringTable.GetText19();
            this.licenseKeyLabel.Size = new System.Drawing.Size(110, 17);
            this.licenseKeyLabel.TabIndex = 0;
            this.licenseKeyLabel.Text = StringTable.GetText1341();

            this.userCredentialLabel.AutoSize = true;
            this.userCredentialLabel.Font = new System.Drawing.Font(StringTable.GetText0(), 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.userCredentialLabel.Location = new System.Drawing.Point(14, 69);
            this.userCredentialLabel.Name = StringTable.GetText30();
            this.userCredentialLabel.Size = new System.Drawing.Size(93, 17);
            this.userCredentialLabel.TabIndex = 1;
            this.userCredentialLabel.Text = StringTable.GetText1342();

            this.licenseKeyTextBox.Location = new System.Drawing.Point(120, 27);
            this.licenseKeyTextBox.Name = StringTable.GetText22();
            this.licenseKeyTextBox.Size = new System.Drawing.Size(316, 20);
            this.licenseKeyTextBox.TabIndex = 2;

            this.userCredentialTextBox.Location = new System.Drawing.Point(120, 69);
            this.userCredentialTextBox.Name = StringTable.GetText12();
            this.userCredentialTextBox.Size = new System.Drawing.Size(316, 20);
            this.userCredentialTextBox.TabIndex = 3;

            this.registerButton.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.registerButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.registerButton.Font = new System.Drawing.Font(StringTable.GetText0(), 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.registerButton.ForeColor = System.Drawing.Color.White;
            this.registerButton.Location = new System.Drawing.Point(120, 101);
            this.registerButton.Name = StringTable.GetText1343();
            this.registerButton.Size = new System.Drawing.Size(164, 29);
            this.registerButton.TabIndex = 4;
            this.registerButton.Text = StringTable.GetText1344();
            this.registerButton.UseVisualStyleBackColor = false;
            this.registerButton.Click += new System.EventHandler(OnRegisterClick);

            this.exitButton.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.exitButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.exitButton.Font = new System.Drawing.Font(StringTable.GetText0(), 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exitButton.ForeColor = System.Drawing.Color.White;
            this.exitButton.Location = new System.Drawing.Point(290, 101);
            this.exitButton.Name = StringTable.GetText1345();
            this.exitButton.Size = new System.Drawing.Size(146, 29);
            this.exitButton.TabIndex = 5;
            this.exitButton.Text = StringTable.GetText53();
            this.exitButton.UseVisualStyleBackColor = false;
            this.exitButton.Click += new System.EventHandler(OnExitClick);

            this.getKeyNameLinkLabel.AutoSize = true;
            this.getKeyNameLinkLabel.Font = new System.Drawing.Font(StringTable.GetText0(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.getKeyNameLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.getKeyNameLinkLabel.LinkColor = System.Drawing.Color.Black;
            this.getKeyNameLinkLabel.Location = new System.Drawing.Point(76, 144);
            this.getKeyNameLinkLabel.Name = StringTable.GetText133();
            this.getKeyNameLinkLabel.Size = new System.Drawing.Size(360, 15);
            this.getKeyNameLinkLabel.TabIndex = 7;
            this.getKeyNameLinkLabel.TabStop = true;
            this.getKeyNameLinkLabel.Text = StringTable.GetText1346();
            this.getKeyNameLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(OnGetKeyLinkClicked);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(449, 177);
            this.Controls.Add(this.getKeyNameLinkLabel);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.registerButton);
            this.Controls.Add(this.userCredentialTextBox);
            this.Controls.Add(this.licenseKeyTextBox);
            this.Controls.Add(this.userCredentialLabel);
            this.Controls.Add(this.licenseKeyLabel);

            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.GetText23())));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.GetText1331();
            this.Text = StringTable.GetText1347();

            this.Load += new System.EventHandler(OnFormLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
