/*
 * Alternate layout of ReportHlasenieZmien that uses the first entry of the given list to position
 * header labels and to fill their texts according to the purpose of a transfer. The constructor
 * needs a non-empty list, because it reads rep[0] without checking the count. Every construction
 * also loads Kurince from Services.KurinecManager.
 */
using DevExpress.Drawing;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Windows.Foundation;
using Windows.Perception.Spatial;
using winreg.Helper;
using winreg.Interfaces;
using winreg.Model;

namespace winreg.Reports.HlasenieZmien
{
    public partial class ReportHlasenieZmien : DevExpress.XtraReports.UI.XtraReport
    {
        public List<winreg.Model.Kurinec> Kurince;
        public winreg.Model.Kurinec vybrana;

        public ReportHlasenieZmien(List<winreg.Model.CRHZReport> rep)
        {
            InitializeComponent();
            // These fixed vertical offsets are set after InitializeComponent, so they override the
            // layout's own positions.
            HornaLavica.Top = 65;
            DolnaLavica.Top = 120;
            // A Zbermiesto text longer than 35 characters moves that label down to 500 instead of
            // 480.
            if (rep[0].Zbermiesto.Length > 35)
            {
                Zbermiesto.Top = 500;
            }
            else
            {
                Zbermiesto.Top = 480;
            }

            Kurince = (List<Model.Kurinec>)Services.KurinecManager.GetKurinceNoDitko();
            List<winreg.Model.Kurinec> ven = Kurince.OrderByDescending(k => k.Vek).ToList();

            // TypHlasenia.Text is read right after InitializeComponent, so this test depends on
            // the text the layout assigned, not on rep. The Ucel checks then run in order, and the
            // first match wins.
            if (TypHlasenia.Text == "Presun")
            {
                if (rep[0].Ucel.Contains("Z odstavu na nahrádzku"))
                {
                    HornaLavica.Text = "NA NAHRÁDZKU";
                    DolnaLavica.Text = "";
                    ListaProduktivnych.Text = "";
                    FROM.Text = "O  D   S    T     A     V    U";
                }
                else if (rep[0].Ucel.Contains("Z nahrádzky do nahrádzky"))
                {
                    HornaLavica.Text = "NOVÁ NAHRÁDZKA";
                    DolnaLavica.Text = "";
                    ListaProduktivnych.Text = "";
                    FROM.Text = "N   A     H    R   Á   D    Z    K     O    U";
                }
                else if (rep[0].Ucel.Contains("Z nahrádzky do produktivného kurína"))
                {
                    HornaLavica.Text = "Z  N  A  H  R  Á  D  Z  K  Y";
                    DolnaLavica.Text = "DO PRODEKTIVNÉHO KURÍNA";
                    ListaProduktivnych.Text = rep[0].Produkcia;
                    FROM.Text = "N   A     H    R   Á   D    Z    K     O    U";

                    // A Produkcia text of 29 or more characters is set in Arial 16 bold.
                    if (rep[0].Produkcia.Length > 28)
                        ListaProduktivnych.Font = new DevExpress.Drawing.DXFont("Arial", 16, DXFontStyle.Bold);

                }
            }
        }

        public ReportHlasenieZmien()
        {
            InitializeComponent();
        }
    }
}
