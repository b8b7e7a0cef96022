// Stand-in for the maker's GEObüro libraries (VELVORA.GEObüro): plain parts of the host program GEObüro that the export calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using VELVORA.Core.Contracts.Data;
using VELVORA.GEObüro.Contracts;
using VELVORA.GEObüro.Contracts.Dokumente;

namespace VELVORA.GEObüro
{
    public class GBEinstellungen
    {
        public string Ablage { get; set; } = string.Empty;
        public string DateiDirektPfad { get; set; } = string.Empty;
        public AblageMedium DokumentAblageZiel { get; set; } = AblageMedium.Datenbank;
        public BemerkungEingabe DokumentLesenBemerkung { get; set; } = BemerkungEingabe.Keine;
        public BemerkungEingabe DokumentSchreibenBemerkung { get; set; } = BemerkungEingabe.Keine;
        public int DokumentMaxDateiGröße { get; set; } = 100;
    }
}

namespace VELVORA.GEObüro.Contracts
{
    public enum AblageMedium
    {
        Datenbank,
        Dateisystem,
    }

    public enum BemerkungEingabe
    {
        Keine,
        Optional,
        Pflicht,
    }

    public enum DrucklisteLöschen
    {
        Nie,
        Signaturprotokollierung,
        Immer,
    }

    public interface IFirmaSelection
    {
        int? FirmaId { get; }
    }
}

namespace VELVORA.GEObüro.Contracts.Data
{
    public enum ANREDE
    {
        Herr = 1,
        Frau = 2,
    }
}

namespace VELVORA.GEObüro.Contracts.DAL
{
    public interface IExterneProgrammeManager
    {
        bool ExistExternesProgrammInDatabase(string name);
        void AddExternesProgrammInDatabase(string name, string command, string parameter);
        void AddExternesProgrammInRegistry(string name, string command, string parameter);
    }
}

namespace VELVORA.GEObüro.DAL
{
    public interface IExecutor
    {
        void Execute(Action action);
    }

    public class EmptyExecutor : IExecutor
    {
        public void Execute(Action action) => action();
    }
}

namespace VELVORA.GEObüro.Forms.Initializer
{
    public class DummyFirmaSelection : IFirmaSelection
    {
        public int? FirmaId => null;
    }
}

namespace VELVORA.GEObüro.Windows.Forms
{
    public static class GEObüroMain
    {
        public static string TempVerzeichnis { get; } = Path.Combine(Path.GetTempPath(), "GEObüro");
        public static GBEinstellungen GBEinstellungen { get; } = new GBEinstellungen();
    }
}

namespace VELVORA.GEObüro.Windows.Forms.Controls.GBRechtegruppe
{
    public class Rechtekonfiguration
    {
        public bool Keine_Geldbeträge { get; set; }
    }

    public class RechtekonfigurationsFactory
    {
        public RechtekonfigurationsFactory(int userId, IDbConnector connector)
        {
        }

        public Rechtekonfiguration Create() => new Rechtekonfiguration();
    }
}

namespace VELVORA.GEObüro.Data
{
    public class GEObüroExterneProgrammeManager : Contracts.DAL.IExterneProgrammeManager
    {
        private readonly Lazy<IDbConnector> connector;

        public GEObüroExterneProgrammeManager(Lazy<IDbConnector> connector)
        {
            this.connector = connector;
        }

        private static string Text(string value) => "'" + value.Replace("'", "''") + "'";

        public bool ExistExternesProgrammInDatabase(string name) =>
            connector.Value.ExecuteScalar<int?>($"select ID from GBExterneProgramme where Name = {Text(name)}") != null;

        public void AddExternesProgrammInDatabase(string name, string command, string parameter) =>
            connector.Value.ExecuteNonQuery($"insert into GBExterneProgramme (Name, Befehl, Parameter) values ({Text(name)}, {Text(command)}, {Text(parameter)})");

        public void AddExternesProgrammInRegistry(string name, string command, string parameter)
        {
            using var key = Registry.CurrentUser.CreateSubKey(@"Software\GEObüro\Externe Programme\" + name);
            key.SetValue("Befehl", command);
            key.SetValue("Parameter", parameter);
        }
    }

    public class DokumentenManagement : IDokumentenManagement
    {
        private readonly IDbConnector connector;

        public DokumentenManagement(IDokumentenManagementInfo info, IDbConnector connector)
        {
            this.connector = connector;
        }

        public string SaveAs(int dokumentId, string targetPath)
        {
            var table = new DataTable();
            using (var adapter = connector.CreateDataAdapter($"select Name, Dokumenttyp, Daten from GBDokument where ID = {dokumentId}"))
                adapter.Fill(table);
            var row = table.Rows.Cast<DataRow>().Single();
            var path = Path.Combine(targetPath, row["Name"] + row["Dokumenttyp"].ToString());
            File.WriteAllBytes(path, row["Daten"] as byte[] ?? new byte[0]);
            return path;
        }
    }
}

namespace VELVORA.GEObüro.Contracts.Dokumente
{
    public interface IDokumentenManagementInfo
    {
    }

    public interface IDokumentenManagement
    {
        string SaveAs(int dokumentId, string targetPath);
    }
}

namespace VELVORA.GEObüro.Dokumente.Forms.Behaviors
{
    public class DokumentSpeichernUnter
    {
        private readonly IDokumentenManagement dokumentenManagement;

        public DokumentSpeichernUnter(IDokumentenManagement dokumentenManagement, System.Windows.Forms.IWin32Window owner)
        {
            this.dokumentenManagement = dokumentenManagement;
        }

        public IEnumerable<string> SaveAs(int[] docIds, string targetPath, string bemerkung)
        {
            Directory.CreateDirectory(targetPath);
            return docIds.Select(id => dokumentenManagement.SaveAs(id, targetPath)).ToList();
        }
    }
}
