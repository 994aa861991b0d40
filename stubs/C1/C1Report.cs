// Stands in for ComponentOne's C1.Win.C1Report (not to be had here): a plain report that holds
// named fields and a data source. Its definition is a short XML text,
// <Report><Field Name="..." Text="..." /></Report>, giving the fields their design-time texts
// (a field holding a <Report> is a subreport);
// Infra.Formy.C1PrintPreviewForm turns the report into text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;

namespace C1.Win.C1Report
{
    public enum SectionTypeEnum { Detail, Header, PageHeader }

    public enum FieldAlignEnum { LeftTop, RightTop, RightMiddle }

    public delegate void ReportEventHandler(object sender, ReportEventArgs e);

    public class ReportEventArgs : EventArgs
    {
        public ReportEventArgs(SectionTypeEnum section)
        {
            Section = section;
        }

        public SectionTypeEnum Section { get; private set; }
    }

    public class C1Report : Component, ISupportInitialize
    {
        private string definicja;

        public C1Report()
        {
            Fields = new FieldCollection();
            DataSource = new DataSource();
        }

        public event ReportEventHandler StartSection;

        public string ReportName { get; set; }
        public object Tag { get; set; }
        public DataSource DataSource { get; private set; }
        public FieldCollection Fields { get; private set; }

        /// <summary>Setting it creates the fields it names, with their texts.</summary>
        public string ReportDefinition
        {
            get { return definicja; }
            set
            {
                definicja = value;
                if (!string.IsNullOrEmpty(value))
                {
                    foreach (XElement pole in XElement.Parse(value).Elements("Field"))
                    {
                        Field nowe = Fields[(string)pole.Attribute("Name")];
                        nowe.Text = (string)pole.Attribute("Text") ?? "";
                        if (pole.Element("Report") != null)
                        {
                            nowe.Subreport.ReportDefinition = pole.Element("Report").ToString();
                        }
                    }
                }
            }
        }

        /// <summary>Raises StartSection for the header, the page header and each record's detail.</summary>
        public void Render()
        {
            OnStartSection(SectionTypeEnum.Header);
            OnStartSection(SectionTypeEnum.PageHeader);
            foreach (object rekord in DataSource.Rekordy)
            {
                OnStartSection(SectionTypeEnum.Detail);
            }
        }

        private void OnStartSection(SectionTypeEnum sekcja)
        {
            StartSection?.Invoke(this, new ReportEventArgs(sekcja));
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class DataSource
    {
        /// <summary>The records: a list, such as a BindingSource.</summary>
        public object Recordset { get; set; }

        public IEnumerable Rekordy
        {
            get { return Recordset as IEnumerable ?? new object[0]; }
        }
    }

    public class FieldCollection : IEnumerable<Field>
    {
        private readonly List<Field> pola = new List<Field>();

        /// <summary>Gives the field of this name, creating it when the report has none yet.</summary>
        public Field this[string name]
        {
            get
            {
                Field pole = pola.Find(p => p.Name == name);
                if (pole == null)
                {
                    pole = new Field(name);
                    pola.Add(pole);
                }
                return pole;
            }
        }

        public IEnumerator<Field> GetEnumerator()
        {
            return pola.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Field
    {
        private C1Report podraport;

        internal Field(string name)
        {
            Name = name;
            Text = "";
            Visible = true;
        }

        public string Name { get; private set; }
        public string Text { get; set; }
        public bool Visible { get; set; }

        /// <summary>The report shown in this field, made when first asked for.</summary>
        public C1Report Subreport
        {
            get { return podraport ?? (podraport = new C1Report()); }
        }

        public bool CzyPodraport
        {
            get { return podraport != null; }
        }
    }
}
