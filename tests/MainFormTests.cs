/*
 * Drives MainForm through its buttons and checks the result through the message label and
 * installed.log, which the stub installers next to the test executable are expected to fill. The
 * constructor gives each test a fresh shown form and no log, and Dispose clears both. Tests that
 * break the installer set rename a stub with a "via-" prefix so it no longer matches its name
 * prefix, then restore it in finally.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace AgendaSetup.Tests
{
    // Tutti i test stanno in una sola classe: xunit esegue le classi in parallelo, e due form
    // create insieme su due thread fanno cadere la ricerca dei font di Mono.
    // Gli installer sostitutivi di stubs/ stanno accanto all'exe dei test, cioè in StartupPath.
    public class MainFormTests : IDisposable
    {
        static readonly string Cartella = Application.StartupPath;
        static readonly string Log = Path.Combine(Cartella, "installed.log");

        MainForm Form = new MainForm();

        public MainFormTests()
        {
            File.Delete(Log);
            Form.Show();
        }

        public void Dispose()
        {
            Form.Dispose();
            File.Delete(Log);
        }

        Control Trova(string Nome)
        {
            // Only direct children are searched, and indexing throws if the name is missing.
            return Form.Controls.Find(Nome, false)[0];
        }

        string Installa()
        {
            ((Button)Trova("BtnInstalla")).PerformClick();
            // Read right after the click, so the install is expected to finish inside it.
            return Trova("lblMessaggio").Text;
        }

        string[] Installati()
        {
            // No log means no installer ran.
            return File.Exists(Log) ? File.ReadAllLines(Log) : new string[0];
        }

        [Fact]
        public void AvvioEInstallazioneCompleta()
        {
            Assert.StartsWith("Benvenuto", Trova("lblMessaggio").Text);

            string Testo = Installa();

            // The order is the order in which the form is expected to run them.
            Assert.Equal(new[] { "dotNetFx40.sh", "CRRuntime.sh", "Bit4id.sh", "AgendaInstaller.sh" }, Installati());
            Assert.Contains("Installazione di Agenda Legale completata.", Testo);
            Assert.Contains("Installazione completata con successo.", Testo);
            // Success leaves the button disabled, while failures below leave it enabled for a
            // retry.
            Assert.False(Trova("BtnInstalla").Enabled);
        }

        [Fact]
        public void InstallerMancanteODoppio()
        {
            string Originale = Path.Combine(Cartella, "CRRuntime.sh");
            string Spostato = Path.Combine(Cartella, "via-CRRuntime.sh");
            string Doppio = Path.Combine(Cartella, "CRRuntime-2.sh");
            File.Move(Originale, Spostato);
            try
            {
                string Testo = Installa();
                Assert.Contains("nessun Installer con il nome che inizia con 'CRRuntime'", Testo);
                Assert.True(Trova("BtnInstalla").Enabled);

                File.Copy(Spostato, Originale);
                // Now "CRRuntime.sh" and "CRRuntime-2.sh" both match the prefix.
                File.Copy(Spostato, Doppio);
                Testo = Installa();
                Assert.Contains("più di un Installer con il nome che inizia con 'CRRuntime'", Testo);
                // Neither the missing nor the duplicate case lets any installer run.
                Assert.Empty(Installati());
            }
            finally
            {
                File.Delete(Doppio);
                // Deleting first lets the move back succeed; File.Delete ignores absent files.
                File.Delete(Originale);
                File.Move(Spostato, Originale);
            }
        }

        [Fact]
        public void SiFermaAlPrimoInstallerFallito()
        {
            string Originale = Path.Combine(Cartella, "Bit4id.sh");
            string Spostato = Path.Combine(Cartella, "via-Bit4id.sh");
            string NonEseguibile = Path.Combine(Cartella, "Bit4id.txt");
            File.Move(Originale, Spostato);
            // Only "Bit4id.txt" now matches the prefix, so running it fails after two installers.
            File.WriteAllText(NonEseguibile, "");
            try
            {
                string Testo = Installa();
                Assert.Contains("Installazione di Bit4id interrotta.", Testo);
                Assert.DoesNotContain("completata con successo", Testo);
                Assert.Equal(new[] { "dotNetFx40.sh", "CRRuntime.sh" }, Installati());
                Assert.True(Trova("BtnInstalla").Enabled);
            }
            finally
            {
                File.Delete(NonEseguibile);
                File.Move(Spostato, Originale);
            }
        }

        [Fact]
        public void ChiudiChiudeLaFinestra()
        {
            ((Button)Trova("BtnChiudi")).PerformClick();

            Assert.True(Form.IsDisposed);
        }
    }
}
