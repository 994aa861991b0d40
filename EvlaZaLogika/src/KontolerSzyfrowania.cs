using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using EvlaZa.Model;

namespace EvlaZa.Logika
{
    /// <summary>
    /// Szyfrowanie danych osobowych i opisów spraw kluczem wyprowadzonym z hasła szyfrowania
    /// </summary>
    /// <remarks>
    /// AES-256 (CBC, PKCS7), klucz z hasła przez Rfc2898DeriveBytes ze stałą solą, więc to samo hasło
    /// daje zawsze ten sam klucz. Szyfrogram jest zapisywany jako Base64 z losowym IV (16 bajtów) na początku:
    /// tekst n bajtów UTF-8 zajmuje 4 * ceil((32 + 16 * (n / 16)) / 3) znaków, np. PESEL 44 znaki.
    /// Obiekt można używać z wielu wątków jednocześnie.
    /// </remarks>
    public class KontolerSzyfrowania
    {
        private static readonly byte[] Sol = Encoding.ASCII.GetBytes("EvlaZa.KontolerSzyfrowania");
        private const int LiczbaIteracji = 10000;

        private readonly byte[] klucz;

        /// <summary>
        /// Tworzy szyfrowanie z hasła szyfrowania danych
        /// </summary>
        /// <param name="haslo">Hasło szyfrowania danych (niepuste)</param>
        public KontolerSzyfrowania(string haslo)
        {
            if (string.IsNullOrEmpty(haslo))
                throw new ArgumentException("Hasło szyfrowania danych nie może być puste", "haslo");

            using (Rfc2898DeriveBytes wyprowadzenie = new Rfc2898DeriveBytes(haslo, Sol, LiczbaIteracji))
                klucz = wyprowadzenie.GetBytes(32);
        }

        /// <summary>
        /// Szyfruje tekst; null i pusty tekst zostają bez zmian
        /// </summary>
        public string SzyfrujTekst(string tekst)
        {
            if (string.IsNullOrEmpty(tekst))
                return tekst;

            using (Aes aes = Aes.Create())
            {
                aes.Key = klucz;
                aes.GenerateIV();
                using (MemoryStream wynik = new MemoryStream())
                {
                    wynik.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream strumien = new CryptoStream(wynik, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] dane = Encoding.UTF8.GetBytes(tekst);
                        strumien.Write(dane, 0, dane.Length);
                    }

                    return Convert.ToBase64String(wynik.ToArray());
                }
            }
        }

        /// <summary>
        /// Odszyfrowuje tekst zaszyfrowany przez SzyfrujTekst; null i pusty tekst zostają bez zmian.
        /// Zły klucz lub tekst niezaszyfrowany daje zwykle CryptographicException lub FormatException.
        /// </summary>
        public string OdszyfrujTekst(string tekst)
        {
            if (string.IsNullOrEmpty(tekst))
                return tekst;

            byte[] dane = Convert.FromBase64String(tekst);
            using (Aes aes = Aes.Create())
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(dane, iv, iv.Length);
                using (ICryptoTransform deszyfrator = aes.CreateDecryptor(klucz, iv))
                    return Encoding.UTF8.GetString(deszyfrator.TransformFinalBlock(dane, iv.Length, dane.Length - iv.Length));
            }
        }

        /// <summary>
        /// Szyfruje w miejscu tekstowe dane osobowe osoby (nazwisko, imię, PESEL, imiona rodziców, nazwisko rodowe,
        /// datę urodzenia, numery dokumentów oraz ulicę, numery domu i lokalu, kod pocztowy obu adresów)
        /// </summary>
        public void SzyfrujOsobe(OsobaKontrolowana osoba)
        {
            Przetworz(osoba, SzyfrujTekst);
        }

        /// <summary>
        /// Odszyfrowuje w miejscu pola zaszyfrowane przez SzyfrujOsobe
        /// </summary>
        public void OdszyfrujOsobe(OsobaKontrolowana osoba)
        {
            Przetworz(osoba, OdszyfrujTekst);
        }

        /// <summary>
        /// Odszyfrowuje w miejscu zaszyfrowane pola skrótu osoby
        /// </summary>
        public void OdszyfrujOsobe(OsobaKontrolowanaSkrot osoba)
        {
            osoba.Nazwisko = OdszyfrujTekst(osoba.Nazwisko);
            osoba.Imie = OdszyfrujTekst(osoba.Imie);
            osoba.PESEL = OdszyfrujTekst(osoba.PESEL);
            osoba.ImionaRodzicow = OdszyfrujTekst(osoba.ImionaRodzicow);
            osoba.NazwiskoRodowe = OdszyfrujTekst(osoba.NazwiskoRodowe);
            osoba.DataUrodzeniaStr = OdszyfrujTekst(osoba.DataUrodzeniaStr);
            osoba.SeriaINumerDokumentuToz = OdszyfrujTekst(osoba.SeriaINumerDokumentuToz);
        }

        private static void Przetworz(OsobaKontrolowana osoba, Func<string, string> funkcja)
        {
            osoba.Nazwisko = funkcja(osoba.Nazwisko);
            osoba.Imie = funkcja(osoba.Imie);
            osoba.PESEL = funkcja(osoba.PESEL);
            osoba.ImionaRodzicow = funkcja(osoba.ImionaRodzicow);
            osoba.NazwiskoRodowe = funkcja(osoba.NazwiskoRodowe);
            osoba.DataUrodzeniaStr = funkcja(osoba.DataUrodzeniaStr);
            osoba.SeriaINumerDokumentuToz = funkcja(osoba.SeriaINumerDokumentuToz);
            osoba.SeriaINumerDokumentuToz2 = funkcja(osoba.SeriaINumerDokumentuToz2);
            foreach (Adres adres in new[] { osoba.AdresZameldowania, osoba.AdresZamieszkania })
            {
                if (adres != null)
                {
                    adres.Ulica = funkcja(adres.Ulica);
                    adres.NrDomu = funkcja(adres.NrDomu);
                    adres.NrLokalu = funkcja(adres.NrLokalu);
                    adres.KodPocztowy = funkcja(adres.KodPocztowy);
                }
            }
        }
    }
}
