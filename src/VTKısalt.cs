/*
 * Deletes records older than one date, or between two dates, and reports each step. btnSil_Click
 * checks the dates and asks for confirmation. It then calls Hazırlık to close two programs and
 * remove the database share, runs one VTIslemleri delete, and calls IslemSonrası to restore the
 * share and restart the management program. Step results go into static fields rather than
 * straight into labels. tmrMesaj_Tick reads those fields each second and writes the label text, so
 * the labels change only after the click handler gives the UI thread back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Guncelleme
{
    /// <summary>
    /// Form that trims the attendance database. The static flags record each step's outcome, and
    /// tmrMesaj copies them to labels once a second.
    /// </summary>
    public class VTKısalt : Form

    {
        /// <summary>
        /// These are static, so they stay true across reopening the form. Each delete clears the
        /// results of the one before it.
        /// </summary>
        public static bool TarihOncesiVeriSil = false;
        public static bool TarihlerArasıVeriSil = false;
        public static bool AnonsYonetimKapatıldımı = false;
        public static bool AnonsTerminaliKapatıldımı = false;
        public static bool PaylasımKaldırıldımı = false;
        public static bool AnonsYonetimÇalışıyormu = false;

        /// <summary>
        /// Stays null until IslemSonrası first runs. A null value matches no case in tmrMesaj_Tick,
        /// so lblPaylasım2 stays empty.
        /// </summary>
        public static string PaylasımSonuc;

        public DateTimePicker dateBaslangıc;
        private Button btnÇıkış;
        private TextBox txtToplamKayıt;
        private Label label1;
        private Label label2;
        private Label label3;
        private RadioButton radioBaslangıcBitis;
        private RadioButton radioBitis;
        private TextBox txtVeritabanıBoyu;
        private Label label4;
        private Label label5;
        private Label label6;
        public DateTimePicker dateBitis;
        private Button btnSil;
        private Label lblAYMesaj;
        private Label lblATMesaj;
        private Label lblPaylasımMesaj;
        private Label lblSonuc;
        private Label lblAY2;
        private Label lblPaylasım2;
        private Timer tmrMesaj;
        private IContainer components = null;

        /// <summary>
        /// This nested delegate has the same name as the class Guncelleme.ProgramKapat, so Hazırlık
        /// must use the namespace-qualified name to reach that class's kapat method.
        /// </summary>
        public delegate bool ProgramKapat(string program);

        public VTKısalt()
        {
            InitializeComponent();
        }

        private void btnÇıkış_Click(object sender, EventArgs e)
        {
            Close();

        }

        private void VTKısalt_Load(object sender, EventArgs e)
        {

            // Count and size are read before VTOku runs.
            txtToplamKayıt.Text = VTIslemleri.VTKayıtAdedi().ToString();
            txtVeritabanıBoyu.Text = VTIslemleri.VeritabanıBoyu().ToString();
            radioBitis.Checked = true;
            tmrMesaj.Enabled = true;
            // Set before VTOku fills the pickers. Ticks still cannot run while the UI thread is
            // busy in Hazırlık or IslemSonrası.
            tmrMesaj.Interval = 1000;
            // Must run after the form is open, because VTIslemleri.VTkısalt is taken from
            // Application.OpenForms.
            VTIslemleri.VTOku();
        }

        private void radioBitis_CheckedChanged(object sender, EventArgs e)
        {
            // Load sets radioBitis.Checked, which raises this handler, so the start picker opens
            // disabled even though the designer leaves it enabled.
            dateBaslangıc.Enabled = false; 
        }

        private void radioBaslangıcBitis_CheckedChanged(object sender, EventArgs e)
        {
            dateBaslangıc.Enabled = true;

        }
        private void btnSil_Click(object sender, EventArgs e)
        {
            try
            {
                // If the text is not a number, this throws before anything is deleted, and the
                // catch block shows the exception message.
                int ToplamKayıt = Convert.ToInt32(txtToplamKayıt.Text);
                // With zero records the handler only shows a warning, and the count, size and
                // pickers are not reread.
                if (ToplamKayıt != 0)
                {
                    // The comparison is strict, so equal dates are refused. It is checked only
                    // between two dates, as the before-date mode uses the end date alone.
                    if (radioBitis.Checked || dateBaslangıc.Value < dateBitis.Value)
                    {
                        // Button2 makes No the default, so pressing Enter does not confirm the
                        // delete.
                        DialogResult cevap = MessageBox.Show("Silinen bilgiler kurtarılamaz. Eminmisiniz ?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

                        if (cevap == DialogResult.Yes)
                        {
                            // The labels show this delete's steps only.
                            TarihOncesiVeriSil = false;
                            TarihlerArasıVeriSil = false;
                            AnonsYonetimÇalışıyormu = false;
                            lblAYMesaj.Text = "";
                            lblATMesaj.Text = "";
                            lblPaylasımMesaj.Text = "";
                            lblSonuc.Text = "";
                            lblAY2.Text = "";
                            // The two radio buttons are exclusive, so at most one of these
                            // branches runs.
                            if (radioBitis.Checked)
                            {
                                Hazırlık();
                                TarihOncesiVeriSil = VTIslemleri.TarihOncesiVeriSil();
                                IslemSonrası();
                            }

                            if (radioBaslangıcBitis.Checked)
                            {
                                Hazırlık();
                                TarihlerArasıVeriSil = VTIslemleri.TarihArasıVeriSil();
                                IslemSonrası();
                            }
                        }
                    }

                    else
                    {
                        MessageBox.Show("Başlangıç tarihi bitiş tarihinden büyük yada aynı olamaz.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                    // Refreshing the count, size and picker range after every attempt keeps the
                    // pickers inside the dates that remain.
                    txtToplamKayıt.Text = VTIslemleri.VTKayıtAdedi().ToString();
                    txtVeritabanıBoyu.Text = VTIslemleri.VeritabanıBoyu().ToString();
                    VTIslemleri.VTOku();
                }
                else
                {
                    MessageBox.Show("Kayıt bulunamadı.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Closes the management program, then the terminal, then removes the AnonsVT share, so no
        /// one holds the .mdb open during the delete. Each 8-second pause runs on the UI thread, so
        /// the form stays frozen for about 24 seconds.
        /// </summary>
        private void Hazırlık()
        {
            // The delegate adds no behaviour of its own. Each Invoke is a direct call to kapat,
            // and the returned bool is kept for the timer.
            ProgramKapat programKapat = new ProgramKapat(Guncelleme.ProgramKapat.kapat);
            AnonsYonetimKapatıldımı = programKapat.Invoke("AnonsYonetim");
            System.Threading.Thread.Sleep(8000);
            AnonsTerminaliKapatıldımı = programKapat.Invoke("AnonsTerminali");
            System.Threading.Thread.Sleep(8000);
            // The share is removed only after both programs have been asked to close and the pause
            // has run.
            PaylasımKaldırıldımı = Paylasim.Kaldır("AnonsVT");
            System.Threading.Thread.Sleep(8000);
        }
        /// <summary>
        /// Waits, restores the share under the same name and folder, waits again, then starts the
        /// management program and records whether it is running. With the pauses this blocks the UI
        /// for about 16 seconds.
        /// </summary>
        private void IslemSonrası()
        {
            System.Threading.Thread.Sleep(8000);
            // Whatever code string Paylasim.TamPaylasim returns is stored as-is, and tmrMesaj_Tick
            // maps it to a message on the next tick.
            PaylasımSonuc = Paylasim.TamPaylasim("d:\\AnonsVT", "AnonsVT",
            "Veritabanı Klasörü");
            System.Threading.Thread.Sleep(8000);
            // If the executable is missing, this throws to btnSil_Click's catch, and
            // AnonsYonetimÇalışıyormu stays false.
            System.Diagnostics.Process.Start("d:\\sellevio\\Anons Yönetim\\AnonsYonetim.exe");
            // The check runs straight after Process.Start with no wait, so it reflects the process
            // state at that moment only.
            AnonsYonetimÇalışıyormu = Kontrol.İşlemKontrol("AnonsYonetim");
        }
        /// <summary>
        /// Runs on the UI thread, so it first fires after btnSil_Click returns. It only ever sets
        /// label text and never clears it. A flag that is false leaves its label as it was, which
        /// is empty after the reset in btnSil_Click.
        /// </summary>
        private void tmrMesaj_Tick(object sender, EventArgs e)
        {
            if (AnonsYonetimKapatıldımı)
            {
                 lblAYMesaj.Text = "Anons Yönetim kapatıldı.";
            }
            if (AnonsTerminaliKapatıldımı)
            {
                lblATMesaj.Text = "Anons Terminali kapatıldı.";
            }
            if (PaylasımKaldırıldımı)
            {
                lblPaylasımMesaj.Text = "Paylaşım kapatıldı.";
            }
            // Only one of the two delete flags can be true after a delete, because btnSil_Click
            // clears both and then runs one branch. If both were somehow set, the later check
            // would win and the before-date text would show.
            if (TarihlerArasıVeriSil)
            {
                lblSonuc.Text = "Tarihler arasındaki Veri Silindi.";
            }
            if (TarihOncesiVeriSil)
            {
                lblSonuc.Text = "Tarih öncesi Veri Silindi.";
            }
            // PaylasımSonuc holds the code string from Paylasim.TamPaylasim. Codes not listed here
            // leave the label unchanged.
            switch (PaylasımSonuc)
            {
                case "0":
                    lblPaylasım2.Text = "Paylaşım verildi.";
                    break;
                case "2":
                    lblPaylasım2.Text = "Erişim hatası.";
                    break;
                case "8":
                    lblPaylasım2.Text = "Bilinmeyen Hata.";
                    break;
                case "9":
                    lblPaylasım2.Text = "Hatalı isim.";
                    break;
                case "10":
                    lblPaylasım2.Text = "Hatalı seviye.";
                    break;
                case "21":
                    lblPaylasım2.Text = "Hatalı işlem.";
                    break;
                case "22":
                    lblPaylasım2.Text = "Paylaşım devam etmekte.";
                    break;
                case "23":
                    lblPaylasım2.Text = "Yönlendirildi.";
                    break;
                case "24":
                    lblPaylasım2.Text = "Klasör bulunamadı.";
                    break;
                case "25":
                    lblPaylasım2.Text = "Net adı bulunamadı.";
                    break;
            }
            // This flag is cleared before each delete, so lblAY2 reflects only the latest run.
            if (AnonsYonetimÇalışıyormu )
            {
                lblAY2.Text = "Anons Yönetim Çalıştırıldı.";
            }
            
        }

        /// <summary>
        /// tmrMesaj was created with components, so disposing components here also stops and frees
        /// the timer. The static flags are not touched and keep their values.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets layout only. Both date pickers use the dd.MM.yyyy format, and the two text boxes
        /// are read-only, so the user cannot edit the count that btnSil_Click parses.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dateBaslangıc = new System.Windows.Forms.DateTimePicker();
            this.dateBitis = new System.Windows.Forms.DateTimePicker();
            this.btnÇıkış = new System.Windows.Forms.Button();
            this.txtToplamKayıt = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.radioBaslangıcBitis = new System.Windows.Forms.RadioButton();
            this.radioBitis = new System.Windows.Forms.RadioButton();
            this.txtVeritabanıBoyu = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnSil = new System.Windows.Forms.Button();
            this.lblAYMesaj = new System.Windows.Forms.Label();
            this.lblATMesaj = new System.Windows.Forms.Label();
            this.lblPaylasımMesaj = new System.Windows.Forms.Label();
            this.lblSonuc = new System.Windows.Forms.Label();
            this.lblAY2 = new System.Windows.Forms.Label();
            this.lblPaylasım2 = new System.Windows.Forms.Label();
            this.tmrMesaj = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // dateBaslangıc
            // 
            this.dateBaslangıc.CustomFormat = "dd.MM.yyyy";
            this.dateBaslangıc.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateBaslangıc.Location = new System.Drawing.Point(190, 73);
            this.dateBaslangıc.Name = "dateBaslangıc";
            this.dateBaslangıc.Size = new System.Drawing.Size(95, 20);
            this.dateBaslangıc.TabIndex = 0;
            // 
            // dateBitis
            // 
            this.dateBitis.CustomFormat = "dd.MM.yyyy";
            this.dateBitis.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateBitis.Location = new System.Drawing.Point(190, 99);
            this.dateBitis.Name = "dateBitis";
            this.dateBitis.Size = new System.Drawing.Size(95, 20);
            this.dateBitis.TabIndex = 1;
            // 
            // btnÇıkış
            // 
            this.btnÇıkış.Location = new System.Drawing.Point(38, 191);
            this.btnÇıkış.Name = "btnÇıkış";
            this.btnÇıkış.Size = new System.Drawing.Size(114, 32);
            this.btnÇıkış.TabIndex = 2;
            this.btnÇıkış.Text = "Çıkış";
            this.btnÇıkış.UseVisualStyleBackColor = true;
            this.btnÇıkış.Click += new System.EventHandler(this.btnÇıkış_Click);
            // 
            // txtToplamKayıt
            // 
            this.txtToplamKayıt.Location = new System.Drawing.Point(190, 125);
            this.txtToplamKayıt.Name = "txtToplamKayıt";
            this.txtToplamKayıt.ReadOnly = true;
            this.txtToplamKayıt.Size = new System.Drawing.Size(56, 20);
            this.txtToplamKayıt.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(72, 77);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Başlangıç Tarihi";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(72, 103);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Bitiş Tarihi";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(72, 129);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Toplam Kayıt Adedi";
            // 
            // radioBaslangıcBitis
            // 
            this.radioBaslangıcBitis.AutoSize = true;
            this.radioBaslangıcBitis.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.radioBaslangıcBitis.Location = new System.Drawing.Point(75, 34);
            this.radioBaslangıcBitis.Name = "radioBaslangıcBitis";
            this.radioBaslangıcBitis.Size = new System.Drawing.Size(156, 21);
            this.radioBaslangıcBitis.TabIndex = 7;
            this.radioBaslangıcBitis.TabStop = true;
            this.radioBaslangıcBitis.Text = "İki tarih arası kayıt sil";
            this.radioBaslangıcBitis.UseVisualStyleBackColor = true;
            this.radioBaslangıcBitis.CheckedChanged += new System.EventHandler(this.radioBaslangıcBitis_CheckedChanged);
            // 
            // radioBitis
            // 
            this.radioBitis.AutoSize = true;
            this.radioBitis.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.radioBitis.Location = new System.Drawing.Point(75, 12);
            this.radioBitis.Name = "radioBitis";
            this.radioBitis.Size = new System.Drawing.Size(190, 21);
            this.radioBitis.TabIndex = 8;
            this.radioBitis.TabStop = true;
            this.radioBitis.Text = "Belirli tarihe kadar kayıt sil";
            this.radioBitis.UseVisualStyleBackColor = true;
            this.radioBitis.CheckedChanged += new System.EventHandler(this.radioBitis_CheckedChanged);
            // 
            // txtVeritabanıBoyu
            // 
            this.txtVeritabanıBoyu.Location = new System.Drawing.Point(190, 151);
            this.txtVeritabanıBoyu.Name = "txtVeritabanıBoyu";
            this.txtVeritabanıBoyu.ReadOnly = true;
            this.txtVeritabanıBoyu.Size = new System.Drawing.Size(56, 20);
            this.txtVeritabanıBoyu.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(72, 154);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Veritabanı boyu";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(249, 155);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(24, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "mb.";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(248, 128);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(22, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "ad.";
            // 
            // btnSil
            // 
            this.btnSil.Location = new System.Drawing.Point(329, 191);
            this.btnSil.Name = "btnSil";
            this.btnSil.Size = new System.Drawing.Size(114, 32);
            this.btnSil.TabIndex = 13;
            this.btnSil.Text = "Sil";
            this.btnSil.UseVisualStyleBackColor = true;
            this.btnSil.Click += new System.EventHandler(this.btnSil_Click);
            // 
            // lblAYMesaj
            // 
            this.lblAYMesaj.AutoSize = true;
            this.lblAYMesaj.Location = new System.Drawing.Point(326, 33);
            this.lblAYMesaj.Name = "lblAYMesaj";
            this.lblAYMesaj.Size = new System.Drawing.Size(0, 13);
            this.lblAYMesaj.TabIndex = 14;
            // 
            // lblATMesaj
            // 
            this.lblATMesaj.AutoSize = true;
            this.lblATMesaj.Location = new System.Drawing.Point(326, 56);
            this.lblATMesaj.Name = "lblATMesaj";
            this.lblATMesaj.Size = new System.Drawing.Size(0, 13);
            this.lblATMesaj.TabIndex = 15;
            // 
            // lblPaylasımMesaj
            // 
            this.lblPaylasımMesaj.AutoSize = true;
            this.lblPaylasımMesaj.Location = new System.Drawing.Point(326, 79);
            this.lblPaylasımMesaj.Name = "lblPaylasımMesaj";
            this.lblPaylasımMesaj.Size = new System.Drawing.Size(0, 13);
            this.lblPaylasımMesaj.TabIndex = 16;
            // 
            // lblSonuc
            // 
            this.lblSonuc.AutoSize = true;
            this.lblSonuc.Location = new System.Drawing.Point(326, 102);
            this.lblSonuc.Name = "lblSonuc";
            this.lblSonuc.Size = new System.Drawing.Size(0, 13);
            this.lblSonuc.TabIndex = 17;
            // 
            // lblAY2
            // 
            this.lblAY2.AutoSize = true;
            this.lblAY2.Location = new System.Drawing.Point(326, 148);
            this.lblAY2.Name = "lblAY2";
            this.lblAY2.Size = new System.Drawing.Size(0, 13);
            this.lblAY2.TabIndex = 18;
            // 
            // lblPaylasım2
            // 
            this.lblPaylasım2.AutoSize = true;
            this.lblPaylasım2.Location = new System.Drawing.Point(326, 125);
            this.lblPaylasım2.Name = "lblPaylasım2";
            this.lblPaylasım2.Size = new System.Drawing.Size(0, 13);
            this.lblPaylasım2.TabIndex = 19;
            // 
            // tmrMesaj
            // 
            this.tmrMesaj.Tick += new System.EventHandler(this.tmrMesaj_Tick);
            // 
            // VTKısalt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(490, 235);
            this.Controls.Add(this.lblPaylasım2);
            this.Controls.Add(this.lblAY2);
            this.Controls.Add(this.lblSonuc);
            this.Controls.Add(this.lblPaylasımMesaj);
            this.Controls.Add(this.lblATMesaj);
            this.Controls.Add(this.lblAYMesaj);
            this.Controls.Add(this.btnSil);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtVeritabanıBoyu);
            this.Controls.Add(this.radioBitis);
            this.Controls.Add(this.radioBaslangıcBitis);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtToplamKayıt);
            this.Controls.Add(this.btnÇıkış);
            this.Controls.Add(this.dateBitis);
            this.Controls.Add(this.dateBaslangıc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "VTKısalt";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VTKısalt";
            this.Load += new System.EventHandler(this.VTKısalt_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
