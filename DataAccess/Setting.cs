/*
 * Gives the shape of the JSON settings that ConnectionStringManager deserializes: a list of sites,
 * each with connection strings, connection details, mail fields and an MQTT server address.
 */
using System.Collections.Generic;

namespace DataAccess;

public class Setting
{
    public List<Sites> Sites { get; set; }
    /// <summary>
    /// ConnectionStringManager overwrites this with the site it selects from Sites.
    /// </summary>
    public Sites CurrentSite { get; set; }
}
public class Sites
{
    public string ConnectionString { get; set; } = string.Empty;
    public string DevConnectionString { get; set; } = string.Empty;

    public string Name { get; set; }
    public DetailConnexion DetailConnexion { get; set; }
    public RHMail RHMail { get; set; }
    public string MQTTServerIP { get; set; }
}

public class DetailConnexion
{
    public string User { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
    public string Catalog { get; set; } = string.Empty;
    public string Source { get; set; } = string.Empty;
}

public class RHMail
{
    public string Address { get; set; }
    public string Subject { get; set; }
}
