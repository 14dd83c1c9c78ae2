// A stand-in for the real web server of CostAssistant and Update, which can't be had here.
// It serves the programs' own SOAP contract (001_CostAssistant/src/ServiceReference) at
// /WebService.asmx with XmlSerializer, the files of data/Attachment under /Content/Attachment/,
// a page at /Pay/Index that takes no payment, and /test/purchase, a route for tests only
// (mapped only with --TestPurchase true).
// Its data is data/store.json; what the programs send is kept in memory until it stops.
// Start: dotnet run --project stubs/WebService -- --urls http://127.0.0.1:8085
// It listens on 127.0.0.1 only, on the port that --urls names.
using System;
using System.IO;
using CostAssistant.ServiceReference;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using SoapCore;
using WebService;

var builder = WebApplication.CreateBuilder(args);
Uri url = new Uri((builder.Configuration["urls"] ?? "http://127.0.0.1:8085").Split(';')[0]);
builder.WebHost.UseUrls("http://127.0.0.1:" + url.Port);

string dataDir = Path.Combine(AppContext.BaseDirectory, "data");
Store store = Store.Load(dataDir);
builder.Services.AddSingleton(store);
builder.Services.AddHttpContextAccessor();
builder.Services.AddSoapCore();
builder.Services.AddSingleton<WebServiceSoap, StandInService>();

var app = builder.Build();
app.UseStaticFiles(new StaticFileOptions
{
    FileProvider = new PhysicalFileProvider(store.AttachmentDir),
    RequestPath = "/Content/Attachment",
    ServeUnknownFileTypes = true
});
((IEndpointRouteBuilder)app).UseSoapEndpoint<WebServiceSoap>("/WebService.asmx", new SoapEncoderOptions(), SoapSerializer.XmlSerializer);

// The programs open this page to buy a tool (UserInfoWindow, GongjuxiangControl).
app.MapGet("/Pay/Index", () => Results.Content(
    "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>支付</title></head><body>"
    + "<h1>此处无法付款</h1><p>这是造价助手的替身服务器（测试用），不能在这里付款或购买工具。</p>"
    + "<p>This is a stand-in server for testing: no payment can be made here.</p></body></html>",
    "text/html; charset=utf-8"));

// For tests only, as no payment can be made here: records that the user of the token bought the
// named product for a year. No program calls it, and it is mapped only when the tests start the
// stand-in with --TestPurchase true; a plain start answers unpaid for good.
if (builder.Configuration.GetValue<bool>("TestPurchase"))
    app.MapPost("/test/purchase", (string token, string product) =>
        store.RecordPurchase(token, product) ? Results.Ok() : Results.NotFound());

app.Run();
