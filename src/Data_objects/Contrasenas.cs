/*
 * Hash and Verifica share the salt size, iteration count and 32-byte output, so changing one
 * setting invalidates every stored hash unless both change together.
 */
using System;
using System.Security.Cryptography;

namespace MiraTro.Data_objects
{
    /// <summary>
    /// Contraseñas guardadas como hash PBKDF2 (SHA-256) con sal: "sal:hash" en base64
    /// </summary>
    public static class Contrasenas
    {
        private const int intIteraciones = 10000;

        public static string Hash(string strContrasena)
        {
            Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(strContrasena, 16, intIteraciones, HashAlgorithmName.SHA256);
            return Convert.ToBase64String(pbkdf2.Salt) + ":" + Convert.ToBase64String(pbkdf2.GetBytes(32));
        }

        public static bool Verifica(string strContrasena, string strGuardada)
        {
            string[] partes = strGuardada.Split(':');
            // Base64 of 16 bytes is 24 characters and of 32 bytes is 44, so only strings shaped
            // like Hash output are rederived.
            if (partes.Length != 2 || partes[0].Length != 24 || partes[1].Length != 44)
                return strContrasena == strGuardada; // guardada antes del hash, en texto plano
            Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(strContrasena, Convert.FromBase64String(partes[0]), intIteraciones, HashAlgorithmName.SHA256);
            byte[] hash = Convert.FromBase64String(partes[1]);
            byte[] calculado = pbkdf2.GetBytes(32);
            // Every byte difference, and any length difference, is folded into one value without
            // stopping early, so the loop's time doesn't depend on where the first mismatch is.
            int diferencia = hash.Length ^ calculado.Length;
            for (int i = 0; i < Math.Min(hash.Length, calculado.Length); i++)
                diferencia |= hash[i] ^ calculado[i];
            return diferencia == 0;
        }
    }
}
