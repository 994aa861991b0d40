/*
 * Holds a fine's data, with change notification on each setter and equality by Id alone.
 * MandatOpis builds a one-line text from Kwota, Rodzaj and the issuing body afresh on every get.
 * It raises no PropertyChanged of its own, so listeners must refresh it when those properties
 * change.
 */
using System;
using System.ComponentModel;

namespace EvlaZa.Model
{
    public class Mandat : INotifyPropertyChanged
    {
        int id;
        decimal kwota;
        bool czyMandatVELRIVIK;
        RodzajMandatu rodzaj;
        /// <summary>
        /// Backs DataWystawienia and stays null while no date has been set.
        /// </summary>
        DateTime? dataWystawienai;
        string seriaINumer;
        StraznikVELRIVIK straznikWydajacy;
        OrganWystawiajacyMandat organWydajacy;

        public int Id
        {
            get { return id; }
            set { id = value; OnPropertyChaged("Id"); }
        }

        public decimal Kwota
        {
            get { return kwota; }
            set { kwota = value; OnPropertyChaged("Kwota"); }
        }

        public bool CzyMandatVELRIVIK
        {
            get { return czyMandatVELRIVIK; }
            set { czyMandatVELRIVIK = value; OnPropertyChaged("CzyMandatVELRIVIK"); }
        }

        public RodzajMandatu Rodzaj
        {
            get { return rodzaj; }
            set { rodzaj = value; OnPropertyChaged("Rodzaj"); }
        }

        public DateTime? DataWystawienia
        {
            get { return dataWystawienai; }
            set { dataWystawienai = value; OnPropertyChaged("DataWystawienia"); }
        }

        public string SeriaINumer
        {
            get { return seriaINumer; }
            set { seriaINumer = value; OnPropertyChaged("SeriaINumer"); }
        }

        public StraznikVELRIVIK StraznikWydajacy
        {
            get { return straznikWydajacy; }
            set { straznikWydajacy = value; OnPropertyChaged("StraznikWydajacy"); }
        }

        public OrganWystawiajacyMandat OrganWydajacy
        {
            get { return organWydajacy; }
            set { organWydajacy = value; OnPropertyChaged("OrganWydajacy"); }
        }


        public string MandatOpis
        {
            get
            {
                var opis = "";

                // "f2" gives exactly two decimals in the current culture, so 150 becomes "150.00"
                // or "150,00" depending on the culture's separator.
                opis += "Kwota: " + this.Kwota.ToString("f2") + "; ";

                opis += "Rodzaj: " + this.Rodzaj.ToString() + "; ";

                // Only a null OrganWydajacy yields "VELRIVIK". CzyMandatVELRIVIK is not consulted here.
                if (this.OrganWydajacy != null)
                {
                    opis += "Organ wydający: " + this.OrganWydajacy.Nazwa;
                }
                else
                {
                    opis += "Organ wydający: VELRIVIK";
                }

                // Example: Kwota 150 with no OrganWydajacy yields "Kwota: 150.00; Rodzaj: "
                // followed by Rodzaj's ToString text, "; Organ wydający: VELRIVIK". Nothing
                // follows the last part.
                return opis;
            }
        }

        /// <summary>
        /// Two fines with the same Id are equal whatever their amount or series, and hash-based
        /// collections of Mandat rely on this together with GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            var c = obj as Mandat;

            return c != null && c.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChaged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
