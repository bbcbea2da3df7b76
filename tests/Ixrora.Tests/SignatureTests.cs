/*
 * Tests barcode signature checks. A GOST R 34.10-2001 key pair and a self-signed X.509 certificate
 * are made once with BouncyCastle in the static constructor, and Signed appends a signature to
 * data, the way a signed barcode carries it. One test calls GOST3410SignatureVerifier directly.
 * Another adds certificate files through frmEDS, using a timer that fills in the file dialog. The
 * last feeds scans through a pseudo-terminal scanner and expects only verified barcodes to reach
 * the clipboard.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ixrora.Shared.Security.Services;
using Ixrora.Ws.BrcSrv;
using Org.BouncyCastle.Asn1.CryptoPro;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Xunit;

namespace Ixrora.Tests
{
    public class SignatureTests
    {
        /// <summary>
        /// The certificate and every Signed call use this one pair, so every signature made here
        /// verifies against Certificate.
        /// </summary>
        static readonly AsymmetricCipherKeyPair Keys;
        static readonly byte[] Certificate;

        static SignatureTests()
        {
            var generator = new ECKeyPairGenerator("ECGOST3410");
            // The key uses the CryptoPro A parameter set of GOST R 34.10-2001.
            generator.Init(new ECKeyGenerationParameters(CryptoProObjectIdentifiers.GostR3410x2001CryptoProA, new SecureRandom()));
            Keys = generator.GenerateKeyPair();
            var certificate = new X509V3CertificateGenerator();
            certificate.SetSerialNumber(BigInteger.One);
            certificate.SetIssuerDN(new Org.BouncyCastle.Asn1.X509.X509Name("CN=TFOMS"));
            certificate.SetSubjectDN(new Org.BouncyCastle.Asn1.X509.X509Name("CN=TFOMS"));
            certificate.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            certificate.SetNotAfter(DateTime.UtcNow.AddYears(1));
            certificate.SetPublicKey(Keys.Public);
            // Issuer and subject are the same and the certificate is signed with its own private
            // key, so it is self-signed; the DER encoding is kept.
            Certificate = certificate.Generate(new Asn1SignatureFactory("GOST3411withECGOST3410", Keys.Private)).GetEncoded();
        }

        /// <summary>
        /// The data followed by its 64-byte GOST R 34.10-2001 signature.
        /// </summary>
        static byte[] Signed(byte[] data)
        {
            ISigner signer = SignerUtilities.GetSigner("GOST3411withECGOST3410");
            signer.Init(true, Keys.Private);
            signer.BlockUpdate(data, 0, data.Length);
            // The data comes first and the signature last, so Skip(data.Length) recovers the
            // signature alone.
            return data.Concat(signer.GenerateSignature()).ToArray();
        }

        [Fact]
        public void LibraryVerifiesTheSignatureAndRejectsTamperedDataOrABadCertificate()
        {
            byte[] data = Encoding.ASCII.GetBytes("7700000000000001");
            byte[] signature = Signed(data).Skip(data.Length).ToArray();
            GOST3410SignatureVerifier.Verify(Certificate, data, signature);

            // Flipping the low bit of the first byte changes the digest, so the same signature
            // must no longer verify.
            data[0] ^= 1;
            Assert.Throws<GOST3410SignatureException>(() => GOST3410SignatureVerifier.Verify(Certificate, data, signature));
            // A short byte array that is not a certificate is expected to raise the same exception
            // type, with the parse error kept as InnerException.
            var error = Assert.Throws<GOST3410SignatureException>(() => GOST3410SignatureVerifier.Verify(new byte[] { 0x30, 0x03, 1, 2, 3 }, data, signature));
            Assert.NotNull(error.InnerException);
        }

        /// <summary>
        /// Picks the file in the file dialog as soon as it is open.
        /// </summary>
        static void PickFile(string path)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // The file dialog is taken to be the modal open form that has an AcceptButton and
                // is not frmEDS itself. The timer keeps polling every 50 ms until such a form
                // appears.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.AcceptButton != null && !(f is frmEDS));
                if (dialog == null) return;
                timer.Stop();
                // The path is typed into the dialog's single editable combo, then the accept
                // button is pressed.
                dialog.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                ((Button)dialog.AcceptButton).PerformClick();
            };
            // This must start before the click that opens the dialog, because that click blocks,
            // and the timer ticks on the UI thread while the dialog runs.
            timer.Start();
        }

        [Fact]
        public void CertificatesDialogAddsACertificateBySubjectAndShowsAFileThatIsNotOneAsAnError()
        {
            string junk = Path.GetTempFileName(), certificate = Path.GetTempFileName();
            File.WriteAllText(junk, "не сертификат");
            File.WriteAllBytes(certificate, Certificate);
            // The expected error text comes from the framework's own X509Certificate constructor
            // on the junk file, so no message is hard-coded. The dialog is expected to show the
            // same text as an error form.
            string message = Record.Exception(() => new System.Security.Cryptography.X509Certificates.X509Certificate(File.ReadAllBytes(junk))).Message;
            Ui.Run(() =>
            {
                Ui.SaveDefaults(s => { });
                var form = Ui.Open();
                Ui.OnDialog<frmEDS>(dialog =>
                {
                    PickFile(junk);
                    Ui.Click(dialog, "_btn_add");
                    Assert.True(Ui.Until(() => Application.OpenForms.Cast<Form>().Any(f => f.Text == message)));
                    // After the error the dialog stays open and its list stays empty.
                    Assert.True(dialog.Visible);
                    Assert.Empty(Ui.Get<ListBox>(dialog, "_list").Items);

                    PickFile(certificate);
                    Ui.Click(dialog, "_btn_add");
                    // The added certificate is listed by its subject name.
                    Assert.Equal(new object[] { "CN=TFOMS" }, Ui.Get<ListBox>(dialog, "_list").Items.Cast<object>().Select(c => c.ToString()));
                }, "_btn_ok");
                Ui.Click(form, "_btn_settings");
                // After OK in frmEDS, the certificate is saved under its subject name.
                Assert.Contains("Name=\"CN=TFOMS\"", File.ReadAllText(ApplicationSettings.FileName));
                Ui.Click(form, "_btn_cancel");
            });
        }

        [Fact]
        public void ProgramHandsOnOnlyBarcodesThatASavedCertificateVerifies()
        {
            using (var scanner = new ScannerPty())
            {
                Ui.Run(() =>
                {
                    Ui.SaveDefaults(s =>
                    {
                        s.PortName = scanner.Port;
                        s.HandlerType = HandlerTypesEnum.Clipboard;
                        s.VerifyEDS = true;
                        s.Certificates.Add(new BarcodeEDSCertificate("TFOMS", Certificate));
                    });
                    // Refusal balloons are found as open forms whose Text is the
                    // unverified-signature message.
                    Func<Form[]> refusals = () => Application.OpenForms.Cast<Form>().Where(f => f.Text == "ЭЦП штрих-кода не подтверждена ни одним сертификатом").ToArray();
                    // Seeding the clipboard means text left by an earlier run cannot satisfy the
                    // first check.
                    Clipboard.SetText("-");
                    Program.Logic.OpenPort();
                    try
                    {
                        scanner.Scan(Signed(Encoding.ASCII.GetBytes("POLICY-1")));
                        Assert.True(Ui.Until(() => Clipboard.GetText().StartsWith("POLICY-1")));
                        Assert.Empty(refusals());

                        byte[] tampered = Signed(Encoding.ASCII.GetBytes("POLICY-2"));
                        // Index 3 lies inside the eight data bytes, so the data no longer matches
                        // its signature.
                        tampered[3] ^= 1;
                        scanner.Scan(tampered);
                        Assert.True(Ui.Until(() => refusals().Any()));
                        foreach (Form balloon in refusals()) balloon.Close();
                        Assert.StartsWith("POLICY-1", Clipboard.GetText());

                        // Only the in-memory list is cleared, without a save, so a correctly
                        // signed barcode has no certificate left to verify against.
                        Ui.Settings.Certificates.Clear();
                        scanner.Scan(Signed(Encoding.ASCII.GetBytes("POLICY-3")));
                        Assert.True(Ui.Until(() => refusals().Any()));
                        Assert.StartsWith("POLICY-1", Clipboard.GetText());
                    }
                    finally
                    {
                        // Closing the port in finally releases it even when an assertion throws,
                        // before the pseudo-terminal is disposed.
                        Program.Logic.ClosePort();
                    }
                });
            }
        }
    }
}
