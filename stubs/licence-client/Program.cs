// Stand-in for license_client.exe, the client of the licence server that activates a unit key
// (ClassSwLicense.SendLicToDatabase runs it with: plotter SN, software name, PC SN, key, company).
// The server cannot be had: the stand-in always refuses, with an "ERROR: " line.
static class LicenseClient
{
    static void Main(string[] args)
    {
        System.Console.WriteLine("ERROR: Could not contact servers (licence client stand-in: no activation)");
    }
}
