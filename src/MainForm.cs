/*
 * Installs a fixed sequence of programs by running installer files found in the application's
 * startup folder, one after another, and reports progress in the form's label. On the install
 * click, BtnInstalla_Click builds an ordered list of Software entries and asks
 * Software.TrovaNomiFileInstallers to resolve each entry to exactly one file whose name starts
 * with that entry's prefix. It then runs each installer through InstallaSoftware and waits for
 * each to exit before starting the next. Every failure path goes through GestisciEccezione, which
 * appends the message to the label and re-enables the install button. The file also holds
 * registry-based .NET Framework version detection, a dotted-version comparer and a Windows version
 * classifier.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace AgendaSetup
{
    public partial class MainForm : Form
    {
		/// <summary>
		/// Each entry pairs a display name with a filename prefix that is matched
		/// case-insensitively against the startup folder; the same instances are reused on every
		/// click, and their resolved path is overwritten each time.
		/// </summary>
		Software Framework4     = new Software(".Net Framework 4", "dotNetFx40");
		Software CrystalReport  = new Software("Crystal Report"  , "CRRuntime");
		Software Bit4id         = new Software("Bit4id"         , "Bit4id");
		Software AgendaLegale   = new Software("Agenda Legale"   , "AgendaInstaller");

		public MainForm()
        {
            InitializeComponent();
        }

        private void BtnInstalla_Click(object sender, EventArgs e)
        {
            // Disabled for the whole run so a second click cannot start overlapping installs; only
            // GestisciEccezione turns it back on, so after a fully successful run it stays
            // disabled.
            BtnInstalla.Enabled = false;

            lblMessaggio.Text = "";
            // The handler blocks the UI thread until all installers finish, so each label change
            // is followed by Refresh to repaint it immediately.
            lblMessaggio.Refresh();

            List<Software> SwDaInstallare = new List<Software>();

            SwDaInstallare.Add(Framework4);
            SwDaInstallare.Add(CrystalReport);
            // Bit4id is left out when IsWinXpBasedOs reports an NT 5.x system; the list order is
            // the install order.
            if (!IsWinXpBasedOs()) { SwDaInstallare.Add(Bit4id); }
            SwDaInstallare.Add(AgendaLegale);

            try
            {
                // All paths are resolved before anything runs, so a missing or ambiguous installer
                // aborts the run before any installer starts.
                Software.TrovaNomiFileInstallers(SwDaInstallare);
            }
            catch (Exception ex)
            {
                GestisciEccezione(ex.Message);
                return;
            }

            foreach (Software Sw in SwDaInstallare)
            {
                // Stops at the first failure; installers that already ran are not undone.
                bool Installato = InstallaSoftware(Sw);

                if (!Installato)
                {
                    return;
                }

            }

            lblMessaggio.Text += "\n\nInstallazione completata con successo. \nBuon lavoro con ML Agenda Legale Elettronica!";
            lblMessaggio.Refresh();

        }

        private void BtnChiudi_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private bool InstallaSoftware(Software DaInstallare) {
            // The label text from before this step is kept so the "in corso" line is replaced by
            // the "completata" line instead of both piling up.
            string t = lblMessaggio.Text;
            try
            {

                lblMessaggio.Text = t + "\n" + "Installazione di " + DaInstallare.FriendlyName + " in corso...";
                lblMessaggio.Refresh();

                if (File.Exists(DaInstallare.FullPathInstaller))
                {
                    // WaitForExit blocks until the installer exits; the exit code is not read, so
                    // any exit leads to the "completata" message and a true result.
                    using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(DaInstallare.FullPathInstaller))
                    {
                        process.WaitForExit();
                    }
                }
                else
                {
                    GestisciEccezione("File non trovato: " + DaInstallare.FullPathInstaller + "\n\nInstallazione di " + DaInstallare.FriendlyName + " interrotta.");
                    return false;
                }

                lblMessaggio.Text = t + "\n" + "Installazione di " + DaInstallare.FriendlyName + " completata.";
                lblMessaggio.Refresh();

                return true;

            }
            catch (Exception ex)
            {
                GestisciEccezione("Installazione di " + DaInstallare.FriendlyName + " interrotta.", ex);
                return false;
            }

        }

        /// <summary>
        /// Appends a blank line and the message, plus the exception's message after another blank
        /// line when one is given, then re-enables the install button so the user can retry.
        /// </summary>
        private void GestisciEccezione(string Text, Exception ex = null)
        {
            string descrEccezione = ex != null ? "\n\n" + ex.Message : "";

            lblMessaggio.Text += "\n\n" + Text + descrEccezione;
            lblMessaggio.Refresh();
            BtnInstalla.Enabled = true;
        }

        private bool ServeInstallareFramework()
        {
			// If detection fails, the fallback "0" compares as Minore against "4.0", so the result
			// is true; a version string that cannot be parsed gives Errore and therefore false.
			string CurrentVersion = getLatestDotNetFrameworkVersion();

			return (confrontaVersioni(CurrentVersion, "4.0") == RisultatoConfronto.Minore);
		}

		private string getLatestDotNetFrameworkVersion()
        {
			string Risultato = "0";

			try
            {
				// Each subkey of NDP whose name starts with "v" is read as a version; if the key
				// is missing, rk is null, the next call throws, and the catch leaves the result at
				// "0".
				RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP");

				string[] versionNames = rk.GetSubKeyNames();

				foreach (string VersionName in versionNames)
                {
					if (VersionName.Length > 0 && VersionName.ToLower().StartsWith("v"))
					{
						// Drops the leading "v", e.g. "v3.5" becomes "3.5"; names with non-numeric
						// parts compare as Errore, never Maggiore, so they are skipped.
						string ValoreRilevato = VersionName.Substring(1, VersionName.Length-1);
						if (confrontaVersioni(ValoreRilevato, Risultato) == RisultatoConfronto.Maggiore)
                        {
							Risultato = ValoreRilevato;
						}
					}
				}

			}
			catch
			{
				GestisciEccezione("Non é stata possibile individuare la versione correntemente installata del NetFramework");
			}

			return Risultato;
		}

		public enum RisultatoConfronto { Maggiore, Minore, Uguale, Errore };

		/// <summary>
		/// Splits both strings on dots after removing spaces, parses every segment as int, and
		/// compares segment by segment; an empty or non-numeric segment or a null argument makes
		/// the result Errore.
		/// </summary>
		private static RisultatoConfronto confrontaVersioni(string versione1, string versione2)
        {
			try
            {
				var Risultato = RisultatoConfronto.Uguale;
				var arr1 = versione1.Replace(" ","").Split('.');
				var arr2 = versione2.Replace(" ","").Split('.');
				int i = 0;
				int[] intArr1 = new int[arr1.Length];
				int[] intArr2 = new int[arr2.Length];
				while (i < arr1.Length)
					intArr1[i] = int.Parse(arr1[i++]);
				i = 0;
				while (i < arr2.Length)
					intArr2[i] = int.Parse(arr2[i++]);
				i = 0;
				// Stops at the first differing segment. Trailing segments of the longer version
				// count only if non-zero: "4.0" vs "4" stays Uguale, "4.0.1" vs "4" is Maggiore,
				// "3.5" vs "4.0" is Minore at index 0.
				while (Risultato == RisultatoConfronto.Uguale && i < Math.Max(intArr1.Length, intArr2.Length))
				{
					if (i < intArr1.Length && i < intArr2.Length)
					{
						if (intArr1[i] > intArr2[i])
							Risultato = RisultatoConfronto.Maggiore;
						else if (intArr1[i] < intArr2[i])
							Risultato = RisultatoConfronto.Minore;
					}
					else
					{
						if (intArr1.Length > intArr2.Length)
						{
							if (intArr1[i] != 0)
								Risultato = RisultatoConfronto.Maggiore;
						}
						else if (intArr2[i] != 0)
							Risultato = RisultatoConfronto.Minore;
					}
					i++;
				}
				return Risultato;
			}
			catch
			{
				return RisultatoConfronto.Errore;
			}
		}

		enum WindowsVersions
		{
			UnKnown,
			Win95, Win98, WinMe,
			WinNT3or4, Win2000, WinXP, WinServer2003, WinVista, Win7, Win8, Win10,
			MacOSX, Unix, Xbox
		}

		/// <summary>
		/// Maps Environment.OSVersion to the enum by platform and major/minor numbers; NT 6.3 is
		/// labeled Win10, and any NT major other than 3, 4, 5 or 6 becomes UnKnown.
		/// </summary>
		static WindowsVersions GetCurrentWindowsVersion()
		{
			// Get OS information
			OperatingSystem osDetails = System.Environment.OSVersion;

			// Variables to hold our determination
			WindowsVersions osName = WindowsVersions.UnKnown;

			// Determine OS info returned from the operating system
			switch (osDetails.Platform)
			{
				case PlatformID.Win32S:

					osName = WindowsVersions.UnKnown;

					break;

				case PlatformID.Win32Windows:

					switch (osDetails.Version.Minor)
					{
						case 0:
							osName = WindowsVersions.Win95;
							break;

						case 10:
							osName = WindowsVersions.Win98;
							break;

						case 90:
							osName = WindowsVersions.WinMe;
							break;

						default:
							osName = WindowsVersions.UnKnown;
							break;
					}

					break;

				case PlatformID.Win32NT:

					switch (osDetails.Version.Major)
					{
						case 3:
						case 4:
							osName = WindowsVersions.WinNT3or4;
							break;

						case 5:

							switch (osDetails.Version.Minor)
							{
								case 0:
									osName = WindowsVersions.Win2000;
									break;

								case 1:
									osName = WindowsVersions.WinXP;
									break;

								case 2:
									osName = WindowsVersions.WinServer2003;
									break;

								default:
									osName = WindowsVersions.UnKnown;
									break;
							}
							break;

						case 6:

							switch (osDetails.Version.Minor)
							{
								case 0:
									osName = WindowsVersions.WinVista;
									break;

								case 1:
									osName = WindowsVersions.Win7;
									break;

								case 2:
									osName = WindowsVersions.Win8;
									break;

								case 3:
									osName = WindowsVersions.Win10;
									break;

								default:
									osName = WindowsVersions.UnKnown;
									break;
							}
							break;
						
						default:
							osName = WindowsVersions.UnKnown;
							break;
					}
					break;

				case PlatformID.Unix:
					osName = WindowsVersions.Unix;
					break;

				case PlatformID.MacOSX:
					osName = WindowsVersions.MacOSX;
					break;

				case PlatformID.Xbox:
					osName = WindowsVersions.Xbox;
					break;

				default:
					osName = WindowsVersions.UnKnown;
					break;
			}


			return (osName);
		}

		private bool IsWinXpBasedOs()
        {
			// True only for Win2000, WinXP and WinServer2003, the NT 5.0, 5.1 and 5.2 cases.
			var osName = GetCurrentWindowsVersion();

			switch (osName)
			{
				case WindowsVersions.Win2000:
				case WindowsVersions.WinXP:
				case WindowsVersions.WinServer2003:
					return true;

				default:
					return false;
			}

		}

		//Classe che rappresenta un Software che può essere installato tramite questo Setup
		public class Software
        {
			public string FriendlyName;
			public string InstallerIniziaCon;
			/// <summary>
			/// Null until TrovaNomiFileInstallers resolves it; InstallaSoftware reads it
			/// afterwards.
			/// </summary>
			public string FullPathInstaller;

			public Software(string FriendlyName, string InstallerIniziaCon)
            {
				this.FriendlyName = FriendlyName;
				this.InstallerIniziaCon = InstallerIniziaCon;
				FullPathInstaller = null;
			}

			/// <summary>
			/// Requires exactly one match: e.g. with both "CRRuntime_32.msi" and "CRRuntime_64.msi"
			/// present, the prefix "CRRuntime" matches two files and this throws.
			/// </summary>
			private void TrovaNomeFileInstaller(FileInfo[] FilesInSetupFolder)
            {
				List<FileInfo> FilesDaInstallare = new List<FileInfo>();

				foreach (FileInfo FileInfoCorrente in FilesInSetupFolder)
				{
					if (FileInfoCorrente.Name.StartsWith(InstallerIniziaCon, StringComparison.InvariantCultureIgnoreCase))
					{
						FilesDaInstallare.Add(FileInfoCorrente);
					}
				}

				if (FilesDaInstallare.Count == 0)
				{
					throw new Exception("Errore critico: durante il setup non è stato trovato nessun Installer con il nome che inizia con '" + InstallerIniziaCon + "'");
				}
				else if (FilesDaInstallare.Count > 1)
				{
					throw new Exception("Errore critico: durante il setup è stato trovato più di un Installer con il nome che inizia con '" + InstallerIniziaCon + "'");
				}
				else
				{
					FullPathInstaller = FilesDaInstallare[0].FullName;
				}
			}


			public static void TrovaNomiFileInstallers(List<Software> SoftwareDaInstallare)
			{
				// The folder is listed once, top level only, and the same listing is shared by all
				// entries; the first entry that fails throws and leaves the later entries
				// unresolved.
				var currDirInfo = new DirectoryInfo(System.Windows.Forms.Application.StartupPath);
				FileInfo[] fileList = currDirInfo.GetFiles();

				foreach (Software Sw in SoftwareDaInstallare)
					Sw.TrovaNomeFileInstaller(fileList);
			}


		}









	}
}
