/*
 * Declares a single asynchronous call to a named web API that returns a RespuestaWebApi.
 */
using System;
using System.Threading.Tasks;

namespace CyroVel.Services
{
    public interface IConexionAPI
    {
        /// <summary>
        /// By default it uses POST, sends no DataJson, and takes 10.0 in Minutos as the response
        /// time.
        /// </summary>
        Task<Models.RespuestaWebApi> ServicioAsync(string webapi, Enum.TipoEnvio tipoEnvio = Enum.TipoEnvio.POST, Models.DataJson dataJson = null, Enum.TipoTiempo tiempo = Enum.TipoTiempo.Minutos, double tiempoRespuesta = 10.0);
    }
}
