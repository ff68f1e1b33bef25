/*
 * Decodes and evaluates a license key for a licensed component type. A key comes in through the
 * constructor, ApplyLicenseKey or LoadFromStream. DecodeLicense then unwraps it with
 * LicenseHelper.ParseLicenseText, Base64-decodes the payload and reads a flag-gated run of binary
 * fields. After that it checks a hardware id, pulls caller values from the extra data and calls
 * ResolveMessage to settle the outcome. Two flag sets carry the state: activeFlags gathers the
 * bits read from the key and added during checks, while runtimeFlags holds the result, 0 after a
 * successful resolve and nonzero otherwise. The static fields are shared by every instance, so a
 * hardware match or a usage count carries over to later licenses.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace DravoTec.WinForms.Internal
{
    /// <summary>
    /// Developer License Library.
    /// </summary>
    internal sealed class ChartLicense : License, ILicense
    {
        internal const string ValidationToken = "a1878e2052c08dce";
        const int SerialDigits = 6;
        /// <summary>
        /// Static and shared by all instances: while set, ConsumeUsage counts calls instead of
        /// granting each one.
        /// </summary>
        static bool checkDone;
        /// <summary>
        /// Static: once one instance matches (or, at runtime with flag t, fails) the hardware
        /// check, later instances skip it.
        /// </summary>
        static bool hardwareVerified;
        /// <summary>
        /// Counts ConsumeUsage calls made while checkDone is set; only its value modulo 5 matters.
        /// </summary>
        static int usageCount;

        Type licensedType;
        string licenseKey;
        /// <summary>
        /// Bits decoded from the key plus bits the checks add; ResolveMessage and ValidateComponent
        /// branch on these.
        /// </summary>
        LicenseFlags activeFlags;
        /// <summary>
        /// Result of decoding and resolving: 0 means the license resolved cleanly, any other value
        /// names why not.
        /// </summary>
        LicenseFlags runtimeFlags;
        DateTime issueDate;
        int serialNumber;
        int trialDays;
        int graceDays;
        char editionCode;
        string message;
        LicenseEdition edition;
        string licenseMessage;
        string graceMessage;
        string licenseeName;
        string extraData;
        string hardwareId;
        string caller;
        string callerApp;

        public ChartLicense(Type type, string key, bool designTime, LicenseFlags kind)
            : this(type)
        {
            // A nonzero kind is ORed in before decoding, but DecodeLicense resets runtimeFlags
            // once a payload parses, so kind survives only when decoding returns early.
            licenseKey = key;
            if(kind != 0)
            {
                runtimeFlags |= kind;
            }
            DecodeLicense(designTime);
        }
        public ChartLicense(Type type)
        {
            this.licensedType = type;
            // Defaults used when no key decodes: a 30-day trial, edition code 'T' and edition d.
            this.runtimeFlags = LicenseFlags.w;
            this.trialDays = 30;
            this.editionCode = 'T';
            this.edition = LicenseEdition.d;
        }

        public void LoadFromStream(Stream stream)
        {
            StreamReader streamReader = new StreamReader(stream);
            bool readFailed = false;
            string text = null;
            // Skips header lines up to and including the first empty line; everything after it is
            // taken as the key text.
            do
            {
                try
                {
                    text = streamReader.ReadLine();
                }
                catch
                {
                    readFailed = true;
                    break;
                }
            }
            while(text.Length != 0);

            if(!readFailed)
            {
                ApplyLicenseKey(streamReader.ReadToEnd());
            }
            // Closing the reader also closes the stream passed in, so the caller must not reuse
            // it.
            streamReader.Close();
        }

        public void ApplyLicenseKey(String text)
        {
            licenseKey = text;
            DecodeLicense(false);
        }

        public override string LicenseKey
        {
            get
            {
                return licenseKey;
            }
        }

        public override void Dispose()
        {
        }

        internal void DecodeLicense(bool designTime)
        {
            // Cleared on every decode so that a key applied later never keeps the hardware or
            // caller values of an earlier one.
            hardwareId = null;
            caller = callerApp = null;
            activeFlags |= LicenseFlags.w;
            runtimeFlags |= LicenseFlags.x;

            // Each early return leaves x set in runtimeFlags, so the license reads as unresolved.
            if(licenseKey == null)
            {
                return;
            }

            string value;
            bool isEvaluation;
            LicenseFlags parsedFlags = 0;
            if(LicenseHelper.ParseLicenseText(licensedType, licenseKey, out value, out isEvaluation, ref parsedFlags) == null)
            {
                return;
            }

            byte[] data;
            try
            {
                data = Convert.FromBase64String(value);
            }
            catch
            {
                return;
            }
            MemoryStream stream = new MemoryStream(data, false);
            BinaryReader reader = new BinaryReader(stream);

            // The first Int32 of the payload is read only to advance the reader.
            reader.ReadInt32();
            LicenseFlags oldkind = activeFlags;

            // The second Int32 is ORed in as the set of flags that decides which fields follow.
            activeFlags |= (LicenseFlags)reader.ReadInt32();

            if((activeFlags & LicenseFlags.v) != 0)
            {
                reader.ReadDouble();
                reader.ReadInt32();
                reader.ReadString();
                // A count above 1 ends decoding with runtimeFlags set to v alone. Otherwise a
                // further Int32 replaces the flags just read, keeping only those held before
                // decoding.
                int buyersCount = reader.ReadInt32();
                if(buyersCount > 1)
                {
                    runtimeFlags = LicenseFlags.v;
                    return;
                }
                activeFlags = oldkind | (LicenseFlags)reader.ReadInt32();
            }
            // With flag u, the next Int32 becomes the whole result and nothing else is read.
            if((activeFlags & LicenseFlags.u) != 0)
            {
                runtimeFlags = (LicenseFlags)reader.ReadInt32();
                return;
            }
            // Each flag gates one field, and the fields must be read in exactly this order,
            // because a skipped or reordered read shifts every later field. Fields read and
            // discarded still have to be consumed.
            if((activeFlags & LicenseFlags.a) != 0)
            {
                issueDate = PaintUtils.FromOADateValue(reader.ReadDouble());
            }
            if((activeFlags & LicenseFlags.b) != 0)
            {
                serialNumber = reader.ReadInt32();
            }
            if((activeFlags & LicenseFlags.c) != 0)
            {
                trialDays = reader.ReadInt32();
            }
            else
            {
                // Without flag c the license has no trial days, which makes ILicense.Trial false.
                trialDays = 0;
            }
            if((activeFlags & LicenseFlags.d) != 0)
            {
                reader.ReadInt32();
            }
            if((activeFlags & LicenseFlags.e) != 0)
            {
                licenseeName = reader.ReadString();
            }
            if((activeFlags & LicenseFlags.f) != 0)
            {
                reader.ReadString();
            }
            if((activeFlags & LicenseFlags.g) != 0)
            {
                extraData = reader.ReadString();
            }
            if((activeFlags & LicenseFlags.j) != 0)
            {
                reader.ReadInt32();
            }
            if((activeFlags & LicenseFlags.i) != 0)
            {
                string str = reader.ReadString();
                if(str != null && str.Length > 0)
                {
                    // Only the first character of the string is kept; an empty string leaves the
                    // default 'T'.
                    editionCode = str[0];
                }
            }
            if((activeFlags & LicenseFlags.k) != 0)
            {
                graceDays = reader.ReadInt32();
            }
            else
            {
                graceDays = 0;
            }
            if((activeFlags & LicenseFlags.r) != 0)
            {
                reader.ReadString();
                reader.ReadInt32();
            }
            if((activeFlags & LicenseFlags.h) != 0)
            {
                reader.ReadString();
            }
            if((activeFlags & LicenseFlags.m) != 0)
            {
                reader.ReadString();
            }
            if((activeFlags & LicenseFlags.l) != 0)
            {
                hardwareId = reader.ReadString();
            }
            if((activeFlags & LicenseFlags.n) != 0)
            {
                reader.ReadString();
            }
            if((activeFlags & LicenseFlags.o) != 0)
            {
                edition = (LicenseEdition)reader.ReadInt32();
            }
            else
            {
                // A key without flag o falls back to edition a, not the constructor's default d.
                edition = LicenseEdition.a;
            }
            if((activeFlags & LicenseFlags.p) != 0)
            {
                licenseMessage = reader.ReadString();
            }
            if((activeFlags & LicenseFlags.q) != 0)
            {
                graceMessage = reader.ReadString();
            }
            // An evaluation key always gets a 60-day trial and both bits of 0x5, which
            // ResolveMessage uses to test trial expiry.
            if(isEvaluation)
            {
                trialDays = 60;
                activeFlags |= (LicenseFlags)0x5;
            }

            // Reaching this point clears every failure bit, including any kind passed to the
            // constructor.
            runtimeFlags = 0;
            activeFlags |= (LicenseFlags)0x12000000;
            reader.Close();
            stream.Close();

            // The hardware check runs only at design time or when flag t is set.
            if(designTime || (activeFlags & LicenseFlags.t) != 0)
            {
                if(hardwareId != null)
                {
                    if(!hardwareVerified)
                    {
                        // When the match fails at design time, or without t, the decode stops here
                        // with l in runtimeFlags and never reaches ResolveMessage. When it fails
                        // at runtime with t, extra bits are set and decoding goes on.
                        if(HardwareInfo.MatchesWildcard(activeFlags, hardwareId, ref runtimeFlags))
                        {
                            hardwareVerified = true;
                        }
                        else if((activeFlags & LicenseFlags.t) == 0 || designTime)
                        {
                            runtimeFlags |= LicenseFlags.l;
                            return;
                        }
                        else
                        {
                            activeFlags |= (LicenseFlags)0x20100000;
                            hardwareVerified = true;
                        }
                    }
                }
                else if((activeFlags & LicenseFlags.t) != 0)
                {
                    activeFlags |= (LicenseFlags)0x20100000;
                }
            }

            // Both values come from the extraData pairs and are later compared by
            // InitializeCaller.
            caller = GetLicenseValue("caller");
            callerApp = GetLicenseValue("callerApp");

            ResolveMessage();
        }

        internal void ResolveMessage()
        {
            // Resolves only when x is in activeFlags. DecodeLicense adds x to runtimeFlags, not
            // activeFlags, so the decoded bits must carry it.
            if((activeFlags & LicenseFlags.x) == 0)
            {
                return;
            }

            // Clears one of the bits DecodeLicense has just set.
            activeFlags &= ~(LicenseFlags)0x2000000;
            bool graceExpired = IsGraceExpired();

            if((activeFlags & LicenseFlags.p) != 0)
            {
                message = licenseMessage;
            }
            // An expired grace period replaces any license message with graceMessage, even a null
            // one.
            if(graceExpired)
            {
                message = graceMessage;
                if((edition & LicenseEdition.c) == 0)
                {
                    activeFlags &= ~(LicenseFlags)0x10000000;
                }
            }
            else
            {
                if((edition & LicenseEdition.b) == 0)
                {
                    activeFlags &= ~(LicenseFlags)0x10000000;
                }
            }

            // A trial (both 0x5 bits) past issueDate plus trialDays ends with runtimeFlags set to
            // a. This is the state IsExpired reports.
            if((activeFlags & (LicenseFlags)0x5) == (LicenseFlags)0x5 && !IsWithinValidity(this.trialDays))
            {
                runtimeFlags = LicenseFlags.a;
                return;
            }
            if((activeFlags & LicenseFlags.aa) != 0)
            {
                runtimeFlags = LicenseFlags.aa;
                return;
            }

            // Success: x is marked in activeFlags and runtimeFlags drops to 0.
            activeFlags |= LicenseFlags.x;
            runtimeFlags = 0;
        }

        internal bool IsWithinValidity(int days)
        {
            DateTime now = DateTime.Now;
            // Both ends are inclusive. With days 30, any moment from issueDate up to exactly 30
            // days later passes; a clock set before issueDate fails.
            return now >= issueDate && now <= issueDate.AddDays(days);
        }

        internal bool IsGraceExpired()
        {
            // A zero or negative grace length means no grace window, so it never expires.
            if(graceDays <= 0)
            {
                return false;
            }
            return !IsWithinValidity(graceDays);
        }

        internal string GetLicenseValue(string text)
        {
            int start;
            int end;
            if(this.extraData != null)
            {
                // extraData holds name=value pairs split by ';'. For "caller=abc;callerApp=xyz",
                // "caller" gives start 0 and end 10, start moves to 7, and the result is "abc".
                // "callerApp" runs to the string's end, giving "xyz".
                start = this.extraData.IndexOf(string.Format(CultureInfo.InvariantCulture, "{0}=", text));
            }
            else
            {
                start = -1;
            }
            if(start == -1)
            {
                return null;
            }

            end = this.extraData.IndexOf(';', start);
            if(end == -1)
            {
                end = this.extraData.Length;
            }

            start += text.Length + 1;
            return this.extraData.Substring(start, end - start);
        }

        internal bool ValidateComponent(bool designTime, IComponent component)
        {
            // A grace length of exactly -1 rejects every component.
            if(graceDays == -1)
            {
                return false;
            }
            // At runtime without flag t, no hardware check is needed.
            if(!designTime && (activeFlags & LicenseFlags.t) == 0)
            {
                return true;
            }
            if((activeFlags & LicenseFlags.aa) != 0)
            {
                return false;
            }
            // Flag v is set below after a first successful match, so later calls return at once.
            if((activeFlags & LicenseFlags.v) != 0)
            {
                return true;
            }
            LicenseFlags matchFlags = 0;
            if(hardwareId == null)
            {
                return false;
            }
            // Flag t is forced on for the match, and the flags the match reports are discarded.
            if(!HardwareInfo.MatchesWildcard(this.activeFlags | LicenseFlags.t, hardwareId, ref matchFlags))
            {
                return false;
            }
            activeFlags |= LicenseFlags.v;
            return true;
        }

        internal ChartLicense CloneLicense()
        {
            return (ChartLicense)MemberwiseClone();
        }

        internal ChartLicense GetActivatedCopy(bool copy, bool force)
        {
            ChartLicense lc; // return
            // A clone is shallow, so the original keeps its own flags when the copy is activated.
            if(copy)
            {
                lc = this.CloneLicense();
            }
            else
            {
                lc = this;
            }
            // Activation marks aa in both flag sets. Otherwise only runtimeFlags loses aa and
            // activeFlags keeps it.
            if(force || ConsumeUsage())
            {
                lc.MarkRuntime();
                return lc;
            }
            lc.runtimeFlags &= ~LicenseFlags.aa;
            return lc;
        }

        internal bool HasRuntimeFlag()
        {
            return (runtimeFlags & LicenseFlags.aa) != 0;
        }

        /// <summary>
        /// A trial whose days have run out (ILicense.Expired): DecodeLicense leaves a alone in the
        /// runtime flags for it.
        /// </summary>
        internal bool IsExpired()
        {
            // Reflects the flag set by the last ResolveMessage, whereas ILicense.Expired
            // recomputes from the clock on each read.
            return (runtimeFlags & LicenseFlags.a) != 0;
        }

        internal bool ConsumeUsage()
        {
            // With checkDone set and usageCount starting at 0, calls 1 to 4 return false. Call 5
            // returns true and clears checkDone, so every later call returns true until
            // SetCheckDone(true).
            if(!checkDone)
            {
                return true;
            }
            usageCount++;
            if(usageCount % 5 != 0)
            {
                return false;
            }
            checkDone = false;
            return true;
        }

        internal void MarkRuntime()
        {
            activeFlags |= LicenseFlags.aa;
            runtimeFlags |= LicenseFlags.aa;
        }

        internal void ClearRuntimeFlag()
        {
            activeFlags &= ~LicenseFlags.aa;
            runtimeFlags &= ~LicenseFlags.aa;
        }

        internal LicenseFlags GetRuntimeFlags()
        {
            return runtimeFlags;
        }

        internal void SetRuntimeFlags(LicenseFlags val)
        {
            runtimeFlags = val;
        }

        internal LicenseFlags GetActiveFlags()
        {
            return activeFlags;
        }

        internal void SetActiveFlags(LicenseFlags val)
        {
            activeFlags = val;
        }

        internal static bool GetCheckDone()
        {
            return checkDone;
        }

        internal static void SetCheckDone(bool val)
        {
            checkDone = val;
        }

        internal void ClearKey()
        {
            licenseKey = null;
        }

        internal char GetEditionCode()
        {
            return this.editionCode;
        }

        #region ILicense Members

        string ILicense.Extra { get { return extraData; } }

        bool ILicense.Trial { get { return trialDays != 0; } }

        bool ILicense.Expired { get { return !this.IsWithinValidity(trialDays); } }

        string ILicense.Serial { get { return this.ComputeSerial(); } }

        string ILicense.Message { get { return this.message; } }

        int ILicense.DaysRemaining
        {
            get
            {
                DateTime now = DateTime.Now;
                DateTime end = issueDate.AddDays(trialDays);
                TimeSpan span = end - now;
                // The cast truncates toward zero before adding 1. An end 2.5 days ahead gives 3,
                // and an end half a day past still gives 1.
                return (int)span.TotalDays + 1;
            }
        }

        #endregion

        internal string ComputeSerial()
        {
            CultureInfo cinfo = CultureInfo.InvariantCulture;
            // Serials longer than six digits keep only their first six characters in the loop
            // below.
            string serialText = serialNumber.ToString(cinfo).PadLeft(SerialDigits, '0');
            // Computed as an int multiply by 5967, then reinterpreted as uint. Each ASCII byte of
            // the licensee name then multiplies in, stopping at a zero byte.
            uint hash = (uint)(serialNumber * 13 * 27 * 17);
            ASCIIEncoding coder = new ASCIIEncoding();
            byte[] bytes = coder.GetBytes(licenseeName);
            for(int index = 0; index < bytes.Length; index++)
            {
                if(bytes[index] == 0)
                {
                    break;
                }
                hash *= bytes[index];
            }
            string hashText = hash.ToString(cinfo).PadLeft(SerialDigits, '0');
            // Appends twelve characters to the licensee name, alternating serial digits left to
            // right with the first six hash digits right to left. Serial 42 with name "A" gives
            // hash 250614 × 65 = 16289910 and the result "A090908024621".
            string encrypted = licenseeName;
            int len = 0;
            int position = 0;
            while(len < SerialDigits * 2)
            {
                string serialDigit = serialText.Substring(position, 1);
                encrypted = encrypted.Insert(encrypted.Length, serialDigit);
                len++;
                string hashDigit = hashText.Substring(SerialDigits - position - 1, 1);
                encrypted = encrypted.Insert(encrypted.Length, hashDigit);
                len++;
                position++;
            }
            return encrypted;
        }

        internal void InitializeCaller(Type type)
        {
            // callerApp takes precedence. Only when it is empty is caller compared with
            // LicenseHelper.GetCallingLicenseKey, and when both are empty nothing is checked.
            if (!PaintUtils.IsNullOrEmptyString(callerApp))
            {
                if (callerApp != LicenseHelper.GetPublicKeyToken(Assembly.GetEntryAssembly()))
                {
                    // A mismatch only adds ao to runtimeFlags and returns no result.
                    runtimeFlags |= LicenseFlags.ao;
                }
            }
            else if (!PaintUtils.IsNullOrEmptyString(caller))
            {
                if (caller != LicenseHelper.GetCallingLicenseKey(type, null))
                {
                    runtimeFlags |= LicenseFlags.ao;
                }
            }
        }

        private bool MatchesCallerValue(string computer, string wnd)
        {
            // An empty value returns false without setting ao. Only a non-empty value that differs
            // from wnd sets ao.
            if (PaintUtils.IsNullOrEmptyString(computer))
            {
                return false;
            }
            if (computer != wnd)
            {
                runtimeFlags |= LicenseFlags.ao;
                return false;
            }
            return true;
        }
    }

}
