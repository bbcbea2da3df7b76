namespace Ixrora.Shared.Security.Services
{
    using System;
    using Org.BouncyCastle.Crypto;
    using Org.BouncyCastle.Security;
    using Org.BouncyCastle.X509;

    /// <summary>
    /// Проверка электронной подписи ГОСТ Р 34.10-2001 (хэш ГОСТ Р 34.11-94) по открытому ключу сертификата X.509
    /// </summary>
    public static class GOST3410SignatureVerifier
    {
        private const string ALGORITHM = "GOST3411withECGOST3410";

        /// <summary>
        /// Проверяет подпись данных; неверная подпись или нечитаемые сертификат и подпись
        /// дают GOST3410SignatureException.
        /// </summary>
        /// <param name="certificate">Сертификат (DER или PEM)</param>
        /// <param name="data">Подписанные данные</param>
        /// <param name="signature">Подпись</param>
        public static void Verify(byte[] certificate, byte[] data, byte[] signature)
        {
            bool verified;
            try
            {
                X509Certificate x509 = new X509CertificateParser().ReadCertificate(certificate);
                if (x509 == null)
                {
                    throw new GOST3410SignatureException("Не удалось прочитать сертификат");
                }
                ISigner signer = SignerUtilities.GetSigner(ALGORITHM);
                signer.Init(false, x509.GetPublicKey());
                signer.BlockUpdate(data, 0, data.Length);
                verified = signer.VerifySignature(signature);
            }
            catch (Exception error) when (!(error is GOST3410SignatureException))
            {
                throw new GOST3410SignatureException("Ошибка проверки ЭЦП: " + error.Message, error);
            }
            if (!verified)
            {
                throw new GOST3410SignatureException("ЭЦП не верна");
            }
        }
    }
}
