/*
 * Answers document-management settings for the user id carried in a Parameter. The constructor
 * looks up that user's name and builds their Rechtekonfiguration. Most other properties pass
 * through GEObüroMain settings, while IsLizensiert is always true and DrucklisteDelete is fixed to
 * Signaturprotokollierung. The cache folder under the temp directory is created on first read of
 * DokumentenCachePath.
 */
using VELVORA.Core.Contracts.Data;
using VELVORA.GEObüro.Contracts.Dokumente;
using VELVORA.GEObüro.Data;
using VELVORA.GEObüro.Data.OleDb;
using VELVORA.GEObüro.Windows.Forms;
using VELVORA.GEObüro.Windows.Forms.Controls.GBRechtegruppe;
using System;
using System.IO;
using VELVORA.GEObüro.Contracts;

namespace EvteRio.Data
{
    internal class SuperUserDokumentenManagementInfo : IDokumentenManagementInfo
    {
        private readonly Parameter parameter;
        private readonly Rechtekonfiguration rechte;
        private readonly string userNameByParameter;

        /// <summary>
        /// Read from the rights configuration built in the constructor.
        /// </summary>
        public bool KeineGeldbeträge => rechte.Keine_Geldbeträge;

        public string DokumentenCachePath
        {
            get => dokumentenCachePath.Value;
        }

        private static string GetDokumentenCachePath()
        {
            var path = Path.Combine(GEObüroMain.TempVerzeichnis, "DokumentenCache");
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Lazy defers creating the folder until DokumentenCachePath is first read. The default
        /// Lazy mode runs the factory once even across threads, and CreateDirectory does nothing if
        /// the folder already exists.
        /// </summary>
        private readonly Lazy<string> dokumentenCachePath = new Lazy<string>(GetDokumentenCachePath);

        public SuperUserDokumentenManagementInfo(IDbConnector dbConnector, Parameter parameter)
        {
            this.parameter = parameter;
            // parameter must be assigned first, because UserId, used on the next line, reads it.
            userNameByParameter = GetUserName(dbConnector, parameter.UserId);
            rechte = new RechtekonfigurationsFactory(UserId, dbConnector).Create();
        }

        private string GetUserName(IDbConnector dbConnector, int? userId)
        {
            // A null user id is queried as -1.
            var query = $"select Name from GBBenutzer where id={userId ?? -1}";
            var userName = dbConnector.ExecuteScalar<string>(query);
            return userName;
        }

        public string AblagePfad => GEObüroMain.GBEinstellungen.Ablage;

        public string DateiDirektPfad => GEObüroMain.GBEinstellungen.DateiDirektPfad;

        public string TempPfad => GEObüroMain.TempVerzeichnis;

        /// <summary>
        /// A null UserId becomes 0 here, while the name lookup used -1.
        /// </summary>
        public int UserId => parameter.UserId ?? 0;

        /// <summary>
        /// Falls back to a fixed name when the lookup returned null.
        /// </summary>
        public string UserName => userNameByParameter ?? " VELVORA";

        public bool ActiveFilestream => GBDB.IsFilestreamRdy;

        public AblageMedium DokumentAblageZiel => GEObüroMain.GBEinstellungen.DokumentAblageZiel;

        public bool IsLizensiert => true;

        public BemerkungEingabe DokumentLesenBemerkung => GEObüroMain.GBEinstellungen.DokumentLesenBemerkung;

        public BemerkungEingabe DokumentSchreibenBemerkung => GEObüroMain.GBEinstellungen.DokumentSchreibenBemerkung;

        public DrucklisteLöschen DrucklisteDelete => DrucklisteLöschen.Signaturprotokollierung;

        public int MaxDateiGröße => GEObüroMain.GBEinstellungen.DokumentMaxDateiGröße;
    }
}
