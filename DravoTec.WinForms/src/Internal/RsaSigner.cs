/*
 * Wraps an RSACryptoServiceProvider for signing and checking signatures. The constructors build
 * the provider from a new key container, an XML key file or an XML key string. Creation tries the
 * default and machine key stores, then retries under generated container names, recording the
 * chosen name in the registry under RegistryPath. The static KeyContainerName, RegistryPath and
 * UseMachineKeyStore settings are shared by all instances and read at creation.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Globalization;
using Microsoft.Win32;

namespace DravoTec.WinForms.Internal
{
	internal sealed class RsaSigner: IDisposable 
	{
		private RSACryptoServiceProvider provider = null;
		private const string keyContainerBase = "__##cfx__";
		internal static string KeyContainerName = "SysaVo_DravoTec";
		internal static string RegistryPath = null;
		internal static bool UseMachineKeyStore = false;

		// generate a key value pair and returns it in an rsa provider
		private static RSACryptoServiceProvider CreateProvider() 
		{
			CspParameters p = new CspParameters();
            p.KeyContainerName = RsaSigner.KeyContainerName;
            p.Flags = CspProviderFlags.UseMachineKeyStore;

			RSACryptoServiceProvider rsa;
			// UseMachineKeyStore only picks which store is tried first; the other store is the
			// fallback, and null results if both fail.
			if (RsaSigner.UseMachineKeyStore)
			{
			try 
			{
				rsa = new RSACryptoServiceProvider(p);
			}
			catch 
			{
				try 
				{
					rsa = new RSACryptoServiceProvider();
				}
				catch 
				{
					return null;
				}
			}
			}
			else
			{
			try 
			{
				rsa = new RSACryptoServiceProvider();
			}
			catch 
			{
				try 
				{
					rsa = new RSACryptoServiceProvider(p);
				}
				catch 
				{
					return null;
				}
			}
			}

			try
			{
				// The key is not kept in the container once the provider is released, and a
				// failure to set this is ignored.
				rsa.PersistKeyInCsp = false;
			}
			catch {}
			return rsa;
		}

		private static void SaveKeyName() 
		{
			RegistryKey x = null;
			try 
			{
				x = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RsaSigner.RegistryPath, true);
				x.SetValue("CryptoKeyName", RsaSigner.KeyContainerName);
			} 
			catch {}
			if (x != null) 				
				x.Close();
		}

		private static string ReadFile(string file) 
		{
			StreamReader streamReader = File.OpenText(file);
			string result = streamReader.ReadToEnd();
			streamReader.Close();
			return result;
		}
		
		private static RSACryptoServiceProvider CreateKeyContainer() 
		{
			RSACryptoServiceProvider rsa = CreateProvider();
			if (rsa != null)
				return rsa;

			// Renaming is tried only when a RegistryPath exists to record the new name.
			if (RsaSigner.RegistryPath == null)
				return null;

			CultureInfo culture = CultureInfo.InvariantCulture;
			int keySuffix = 0;
			// A name already shaped as base plus number takes the number plus one, wrapping
			// int.MaxValue to 1, so "__##cfx__4" becomes "__##cfx__5". Any other name, or an
			// unparsable suffix, becomes base plus 0.
			if (RsaSigner.KeyContainerName.StartsWith(keyContainerBase))
			{
				try
				{
					keySuffix = int.Parse(RsaSigner.KeyContainerName.Substring(keyContainerBase.Length), culture);
					if (keySuffix != int.MaxValue)
						keySuffix = keySuffix + 1;
					else
						keySuffix = 1;
				}
				catch
				{
				} 
			}
			RsaSigner.KeyContainerName = string.Format(culture, "{0}{1}", keyContainerBase, keySuffix);
			rsa = CreateProvider();

			if (rsa == null)
			{
				// Only the first base-plus-0 attempt falls back to a random suffix; an incremented
				// name that fails gives up.
				if (keySuffix != 0)
					return null;

				Random random = new Random();
				RsaSigner.KeyContainerName = String.Format(culture, "{0}{1}", keyContainerBase, random.Next());
				rsa = CreateProvider();
				if (rsa == null)
					return null;
			}

			SaveKeyName();
			
			return rsa;
		}

		private static RSACryptoServiceProvider FromXml(string keys) 
		{
			// A null container or malformed XML ends in the catch and yields a null provider,
			// which VerifySignature reports as flag aj.
			RSACryptoServiceProvider rsa = CreateKeyContainer();
			try 
			{
				rsa.FromXmlString(keys);
				return rsa;
			} 
			catch 
			{
				return null;
			}
		}

		private static RSACryptoServiceProvider FromFile(string file) 
		{
			string keys = ReadFile(file);
			return FromXml(keys);
		}

		private static void WriteKeys( RSACryptoServiceProvider x, string pub, string priv) 
		{
			// pub
			StreamWriter p = File.CreateText(pub);
			p.Write(x.ToXmlString(false));
			p.Close();
			// priv
			p = File.CreateText(priv);
			p.Write(x.ToXmlString(true));
			p.Close();
		}
	
		public void Dispose()
		{
			if (provider != null)
				provider.Clear();
		}

		public RsaSigner():base() 
		{
			provider = CreateKeyContainer();
		}

		public RsaSigner(string fileName):base() 
		{
			provider = FromFile(fileName);
		}
		
		public RsaSigner(
			string xmlKeys,
			int z					// dummy
			)
			: base() 
		{
			provider = FromXml(xmlKeys);
		}

		public void SaveKeyFiles( string pub, string priv) 
		{
			WriteKeys(provider, pub, priv);
		}

		/// <summary>
		/// Produces the base64 signature, preceded by the base64 data and a CRLF when token is
		/// true, which is the layout ParseLicenseText splits.
		/// </summary>
		public string SignData(byte[] data, bool token) 
		{
			SHA1CryptoServiceProvider h = new SHA1CryptoServiceProvider();
			byte[] signature = provider.SignData	(data, h);

			StringWriter s = new StringWriter(System.Globalization.CultureInfo.CurrentCulture);
			string signatureText = Convert.ToBase64String(signature);

			if (token) 
			{
				string dataText = Convert.ToBase64String(data);
				s.Write(dataText);
				s.Write("\r\n");
			}
			s.Write(signatureText);
			s.Close();
			h.Clear();

			return s.ToString();
		}

		public string SignStream(Stream stream, bool token) 
		{
			int length = (int)stream.Length;
			byte[] data = new byte[length];

			// Rewinds first, so the stream's current position does not matter.
			stream.Position = 0;
			stream.Read(data, 0, length);
			
			return this.SignData(data, token);
		}

		/// <summary>
		/// Returns 0 on a match and 2 with flag ak on a mismatch. It returns 1 with ag for bad
		/// base64, ah when no hash object can be made, and aj for a null provider or a verification
		/// exception.
		/// </summary>
		public int VerifySignature(string txt, string sig, ref LicenseFlags err) 
		{
			SHA1CryptoServiceProvider h;

			byte[] txtBytes;
			byte[] sigBytes;
			
			try	
			{
				txtBytes = Convert.FromBase64String(txt);
				sigBytes = Convert.FromBase64String(sig);
			} 
			catch 
			{
				err = LicenseFlags.ag;
				return 1;
			}

			try 
			{
				h = new SHA1CryptoServiceProvider();
			} 
			catch 
			{
				err = LicenseFlags.ah;
				return 1;
			}

			int result = 0;
			if (provider != null) 	
			{
				try 
				{
					byte[] hash = h.ComputeHash(txtBytes);
					bool verified = provider.VerifyHash(hash, "1.3.14.3.2.26", sigBytes);
					if (!verified) 
					{
						err = LicenseFlags.ak;
						result = 2;
					}
				} 
				catch 
				{
					err = LicenseFlags.aj;
					result = 1;
				}
			}
			else
			{
				err = LicenseFlags.aj;
				result = 1;
			}
			h.Clear();
			return result;
		}
	}
}
