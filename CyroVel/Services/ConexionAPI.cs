/*
 * Sends one request to the web API and turns the reply into a RespuestaWebApi. The body is either
 * the serialized DataJson or, when it carries photos, a multipart form of the photo files. Each
 * request carries the logged user's email header and the App's bearer token. A token found in the
 * reply replaces the stored one, so later calls send it. Any exception becomes a reply with code
 * 900 instead of propagating to the caller.
 */
using Acr.UserDialogs;
using Newtonsoft.Json;
using Plugin.Permissions.Abstractions;
using System;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using CyroVel.Enum;
using CyroVel.Models;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace CyroVel.Services
{
    public class ConexionAPI : IConexionAPI
    {
        public async Task<RespuestaWebApi> ServicioAsync(string webapi, TipoEnvio tipoEnvio = TipoEnvio.POST, DataJson dataJson = null, TipoTiempo tiempo = TipoTiempo.Minutos, double tiempoRespuesta = 10)
        {
            // The two strings are joined with no separator added, so the slash between them must
            // already be in one of them.
            Uri url = new Uri(App.baseUrl + webapi);
            RespuestaWebApi respuestaWebApi = new RespuestaWebApi();
            try
            {
                using (var httpClient = new HttpClient())
                {
                    // Example: Segundos with 30 gives a 30-second timeout, and the defaults give
                    // 10 minutes; any other TipoTiempo value keeps HttpClient's default timeout.
                    switch (tiempo)
                    {
                        case TipoTiempo.Segundos:
                            httpClient.Timeout = TimeSpan.FromSeconds(tiempoRespuesta);
                            break;
                        case TipoTiempo.Minutos:
                            httpClient.Timeout = TimeSpan.FromMinutes(tiempoRespuesta);
                            break;
                    }
                    MultipartFormDataContent content = null;
                    HttpContent requestContent = null;
                    if (dataJson != null)
                    {
                        // Foto must be non-null here; a null list throws and the call ends with
                        // code 900.
                        if (dataJson.Foto.Count == 0)
                        {
                            requestContent = new StringContent(JsonConvert.SerializeObject(dataJson), Encoding.UTF8, "application/json");
                        }
                        else
                        {
                            content = new MultipartFormDataContent();
                            content.Headers.ContentType.MediaType = "multipart/form-data";

                            foreach (Foto foto in dataJson.Foto)
                            {
                                // A non-blank url means the file is read from url + "/" + name;
                                // otherwise the path comes from the existing fileStream's Name.
                                // Each file becomes a part named "foto".
                                if (!string.IsNullOrWhiteSpace(foto.url))
                                {
                                    var fileStream = System.IO.File.OpenRead(foto.url + "/" + foto.name);
                                    content.Add(new StreamContent(fileStream), "foto", foto.name);
                                }
                                else
                                {
                                    var fileStream = System.IO.File.OpenRead(foto.fileStream.Name);
                                    content.Add(new StreamContent(fileStream), "foto", foto.name);
                                }
                            }
                            requestContent = content;
                        }
                    }
                    var User = ((App)Application.Current).UsuarioLog;
                    httpClient.DefaultRequestHeaders.Add("email", User?.EmailUsuario);
                    httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", ((App)Application.Current).access_token);

                    HttpResponseMessage response = new HttpResponseMessage();
                    // Disposes the request body after the call; a null body, as when no DataJson
                    // is given, is allowed by using.
                    using (requestContent)
                    switch (tipoEnvio)
                    {
                        case TipoEnvio.POST:
                            response = await httpClient.PostAsync(url, requestContent);
                            break;

                        case TipoEnvio.PUT:
                            // PUT always targets the URL with "/null" appended.
                            response = await httpClient.PutAsync(url + "/" + "null", requestContent);
                            break;
                        case TipoEnvio.DELETE:
                            // DELETE needs dataJson; its idEliminar becomes the last path segment.
                            response = await httpClient.DeleteAsync(url + "/" + dataJson.idEliminar);
                            break;

                        case TipoEnvio.GET:
                            response = await httpClient.GetAsync(url);
                            break;
                    }
                    // Blocks on the read with .Result even though the method is async.
                    string respuesta = response.Content.ReadAsStringAsync().Result;
                    // Turns zero-date strings into JSON null so they deserialize into nullable
                    // dates instead of failing.
                    respuesta = respuesta.Replace("\"0000-00-00 00:00:00\"", "null");
                    respuestaWebApi = JsonConvert.DeserializeObject<RespuestaWebApi>(respuesta);

                    //Login incorrecto
                    if (respuestaWebApi.code == 401)
                    {
                        // On code 401 a 4-second toast is shown and MainPage is replaced by a new
                        // AppShell; the parsed reply is still returned.
                        ToastConfig toast = new ToastConfig("Su sesión ha expirado");
                        toast.SetDuration(4000);
                        toast.Position = ToastPosition.Bottom;
                        toast.BackgroundColor = System.Drawing.Color.OrangeRed;
                        UserDialogs.Instance.Toast(toast);

                        Xamarin.Forms.Application.Current.MainPage = new AppShell();
                    }
                    if (!string.IsNullOrEmpty(respuestaWebApi?.data?.access_token))
                    {
                        ((App)Application.Current).access_token = respuestaWebApi?.data?.access_token;
                    }
                }
            }
            catch (Exception ex)
            {
                // A null reply, for example from an empty body, fails at the 401 check and arrives
                // here. It is replaced by a new object before code 900, ex.Message and the full
                // exception text are set.
                respuestaWebApi = respuestaWebApi ?? new RespuestaWebApi();
                respuestaWebApi.code = 900;
                respuestaWebApi.message = ex.Message;
                respuestaWebApi.messageLargo = ex.ToString();
            }
            return respuestaWebApi;
        }
    }
}
