/*
 * Stand-in for the remote AppModule web service (/AppModule.asmx) and for clientData.php, so that
 * U.Tool runs off its real servers. Serves the data of an XML file (setting Data, data.xml beside
 * it by default); calls that change data change it in memory only. SignSalt is the store-log salt.
 *   dotnet AppModuleServer.dll --urls http://127.0.0.1:5198 [--Data file.xml] [--SignSalt salt]
 */
using System.Xml.Serialization;
using SoapCore;
using U.Tool.SysWebServices;

var builder = WebApplication.CreateBuilder(args);
StandInData data;
using (var stream = File.OpenRead(builder.Configuration["Data"] ?? Path.Combine(AppContext.BaseDirectory, "data.xml")))
{
    data = (StandInData)new XmlSerializer(typeof(StandInData)).Deserialize(stream);
}
var service = new AppModuleService(data, builder.Configuration["SignSalt"] ?? "YOUR_SIGN_SALT");
builder.Services.AddSingleton(service);
builder.Services.AddSoapCore();
var app = builder.Build();
((IApplicationBuilder)app).UseSoapEndpoint<AppModuleService>("/AppModule.asmx", new SoapEncoderOptions(), SoapSerializer.XmlSerializer);
app.MapGet("/clientData.php", (string action, string HardwareEnId) => action == "getHardware" ? service.FindHardware(HardwareEnId) : "error");
app.Run();
