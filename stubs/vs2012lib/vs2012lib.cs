// Stand-in for vs2012lib, the maker's library for its DaP and registry (registratúra) services, which
// cannot be had here. It keeps the login data and databases it is given; every service call answers a
// Response with an error code and the message that the service is not available here.
using System;
using System.Collections.Generic;

namespace vs2012lib
{
    public static class Konzola
    {
        public static void WriteLine(params object[] parts) => Console.Error.WriteLine(string.Join(": ", parts));
    }
}

namespace vs2012lib.ResponseHandling
{
    public class Response
    {
        public int ErrorCode { get; set; }
        public string ErrorMessage { get; set; } = "";
        public string Result_String { get; set; } = "";

        internal static Response NotAvailable(string service)
            => new Response { ErrorCode = -1, ErrorMessage = "Služba " + service + " tu nie je k dispozícii (vs2012lib stand-in)" };
    }
}

namespace vs2012lib.Trimel.Triedy
{
    public interface ISSAMOModule
    {
        string Uzivatel { get; set; }
    }
}

namespace vs2012lib.Trimel.Sql
{
    public class Databazy
    {
        public readonly Dictionary<string, string> Zoznam = new Dictionary<string, string>();
        public void Pridaj(string nazov, string databaza) => Zoznam[nazov] = databaza;
    }
}

namespace vs2012lib.Trimel
{
    using vs2012lib.ResponseHandling;

    public class Trimel : Triedy.ISSAMOModule
    {
        public string Server { get; private set; }
        public string Login { get; private set; }
        public Sql.Databazy Databazy { get; private set; }
        public string Uzivatel { get; set; }
        public DaP O_DaP { get; } = new DaP();

        public void NastavPrihlasovacieudaje(string server, string login, string heslo, Sql.Databazy databazy)
        {
            Server = server; Login = login; Databazy = databazy;
        }
    }

    public class DaP
    {
        public Response NastavDatabazuSamoneur() => Response.NotAvailable("NastavDatabazuSamoneur");
        public Response ExportEvidpoplDoAdresar() => Response.NotAvailable("ExportEvidpoplDoAdresar");
        public Response CAVO_VratTypRegistratury() => Response.NotAvailable("CAVO_VratTypRegistratury");
        public Response CAVO_Registratura_VyberSpis(string kod, int? rok, string ks, int? rozdel) => Response.NotAvailable("CAVO_Registratura_VyberSpis");
    }
}
