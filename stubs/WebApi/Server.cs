// Stand-in for the CyroVel Web API (a server that cannot be had here): the same routes and the
// RespuestaWebApi answers that the app's ConexionAPI reads, over its own JSON data file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CyroVel.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace CyroVel.WebApi
{
    public static class Server
    {
        public static void Main()
        {
            var url = Environment.GetEnvironmentVariable("CYROVEL_API_URL") ?? "http://127.0.0.1:5080";
            var dataDir = Environment.GetEnvironmentVariable("CYROVEL_API_DATA") ?? Path.Combine(AppContext.BaseDirectory, "data");
            Build(url, dataDir).Run();
        }

        public static WebApplication Build(string url, string dataDir)
        {
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            var app = builder.Build();
            app.Urls.Add(url);
            var store = new Store(dataDir);

            app.MapPost("/Seguridad/Credenciales", async ctx => await Answer(ctx, store.Login(await Read(ctx))));
            app.MapGet("/Seguridad/mostrarRegistrosPorDependiente/{id:int}", ctx => Answer(ctx, Authorized(ctx, store) ?? store.Registros(int.Parse((string)ctx.Request.RouteValues["id"]))));
            app.MapGet("/Catalogos", ctx => Answer(ctx, Authorized(ctx, store) ?? store.Catalogos(true)));
            app.MapGet("/Catalogos/1", ctx => Answer(ctx, store.Catalogos(false)));
            app.MapPost("/Seguridad/registrarUsuario", async ctx => await Answer(ctx, store.Registrar(await Read(ctx))));
            app.MapPut("/Usuario/{id}", async ctx => await Answer(ctx, Authorized(ctx, store) ?? store.Modificar(await Read(ctx))));
            app.MapPost("/Seguridad/FotoUsuario", async ctx => await Answer(ctx, await store.Foto(ctx.Request, "usuario")));
            app.MapPost("/Seguridad/FotoRegistroPunto", async ctx => await Answer(ctx, Authorized(ctx, store) ?? await store.Foto(ctx.Request, "registro_puntos")));
            app.MapPost("/RegistroPunto", async ctx => await Answer(ctx, Authorized(ctx, store) ?? store.RegistrarPuntos(await Read(ctx))));
            app.MapPost("/Canje", async ctx => await Answer(ctx, Authorized(ctx, store) ?? store.Canjear(await Read(ctx))));
            app.MapPost("/Seguridad/EnviarCorreo", async ctx => await Answer(ctx, store.EnviarCorreo(await Read(ctx))));
            app.MapPost("/Seguridad/ValidarCodigo", async ctx => await Answer(ctx, store.ValidarCodigo(await Read(ctx))));
            app.MapPost("/Seguridad/RestablecerClave", async ctx => await Answer(ctx, store.RestablecerClave(await Read(ctx))));
            app.MapPost("/Consulta", async ctx => await Answer(ctx, Authorized(ctx, store) ?? store.Consultar(await Read(ctx))));
            app.MapGet("/public/{carpeta}/{nombre}", async ctx =>
            {
                var file = store.PublicFile((string)ctx.Request.RouteValues["carpeta"], (string)ctx.Request.RouteValues["nombre"]);
                if (file == null) ctx.Response.StatusCode = 404;
                else await ctx.Response.SendFileAsync(file);
            });
            return app;
        }

        static async Task<DataJson> Read(HttpContext ctx)
        {
            using var reader = new StreamReader(ctx.Request.Body);
            return JsonConvert.DeserializeObject<DataJson>(await reader.ReadToEndAsync()) ?? new DataJson();
        }

        static RespuestaWebApi Authorized(HttpContext ctx, Store store)
        {
            var header = ctx.Request.Headers.Authorization.ToString();
            var token = header.StartsWith("Bearer ") ? header.Substring(7) : "";
            return store.ValidToken(token) ? null : new RespuestaWebApi { code = 401, message = "Token no válido o vencido" };
        }

        static Task Answer(HttpContext ctx, RespuestaWebApi respuesta)
        {
            ctx.Response.StatusCode = respuesta.code == 401 ? 401 : 200;
            ctx.Response.ContentType = "application/json";
            return ctx.Response.WriteAsync(JsonConvert.SerializeObject(respuesta));
        }
    }
}
