// Data of the Web API stand-in: one JSON file (seeded from seed.json) that every answer reads and writes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using CyroVel.Models;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace CyroVel.WebApi
{
    public class Store
    {
        readonly string dataDir, file;
        readonly DataJson db;
        readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
        readonly Dictionary<string, string> codigos = new Dictionary<string, string>();
        readonly HashSet<string> validados = new HashSet<string>();
        readonly object gate = new object();

        public Store(string dataDir)
        {
            this.dataDir = dataDir;
            file = Path.Combine(dataDir, "store.json");
            Directory.CreateDirectory(dataDir);
            if (!File.Exists(file))
                File.Copy(Path.Combine(AppContext.BaseDirectory, "seed.json"), file);
            db = JsonConvert.DeserializeObject<DataJson>(File.ReadAllText(file));
        }

        void Save() => File.WriteAllText(file, JsonConvert.SerializeObject(db, Formatting.Indented));

        static RespuestaWebApi Ok(DataJson data) => new RespuestaWebApi { code = 200, data = data, message = "OK" };

        static RespuestaWebApi Error(string message) => new RespuestaWebApi { code = 400, message = message, data = new DataJson() };

        public bool ValidToken(string token) { lock (gate) return tokens.ContainsKey(token); }

        Usuario Log(Usuario u)
        {
            var encargado = db.EncargadoSucursal.First(e => e.IdUsuario == u.IdUsuario);
            var sucursal = db.Sucursal.First(s => s.IdSucursal == encargado.IdSucursal);
            var zona = db.Zona.First(z => z.IdZona == sucursal.IdZona);
            var pais = db.Pais.First(p => p.IdPais == zona.IdPais);
            var log = JsonConvert.DeserializeObject<Usuario>(JsonConvert.SerializeObject(u));
            log.ClaveUsuario = null;
            log.IdEncargadoSucursal = encargado.IdEncargadoSucursal;
            log.IdSucursal = sucursal.IdSucursal;
            log.NombreSucursal = sucursal.NombreSucursal;
            log.IdZona = zona.IdZona;
            log.NombreZona = zona.NombreZona;
            log.IdPais = pais.IdPais;
            log.CodigoPais = pais.CodigoPais;
            log.DescripcionPais = pais.DescripcionPais;
            return log;
        }

        public RespuestaWebApi Login(DataJson datos)
        {
            lock (gate)
            {
                var user = datos.User.FirstOrDefault();
                var u = db.Usuario.FirstOrDefault(x => x.EmailUsuario == user?.name && x.ClaveUsuario == user?.pass && !x.elim);
                if (u == null)
                    return Error("Usuario o contraseña incorrectos");
                var token = Guid.NewGuid().ToString("N");
                tokens[token] = u.EmailUsuario;
                return Ok(new DataJson { UsuarioLog = Log(u), access_token = token });
            }
        }

        public RespuestaWebApi Registros(int idEncargadoSucursal)
        {
            lock (gate)
            {
                var registros = db.RegistroPunto.Where(r => r.IdEncargadoSucursal == idEncargadoSucursal).ToList();
                var ids = registros.Select(r => r.IdRegistroPunto).ToHashSet();
                return Ok(new DataJson
                {
                    RegistroPunto = registros,
                    RegistroPuntoDetalle = db.RegistroPuntoDetalle.Where(d => ids.Contains(d.IdRegistroPunto)).ToList(),
                    Canje = db.Canje.Where(c => c.IdEncargadoSucursal == idEncargadoSucursal).ToList()
                });
            }
        }

        public RespuestaWebApi Catalogos(bool todos)
        {
            lock (gate)
            {
                var data = new DataJson { Pais = db.Pais, Zona = db.Zona, Comercio = db.Comercio, Sucursal = db.Sucursal };
                if (todos)
                {
                    data.Catalogo = db.Catalogo;
                    data.CatalogoDetalle = db.CatalogoDetalle;
                    data.Premio = db.Premio;
                    data.PremioHistorico = JsonConvert.DeserializeObject<List<PremioHistorico>>(JsonConvert.SerializeObject(db.Premio));
                    data.Producto = db.Producto;
                    data.ProductoHistorico = JsonConvert.DeserializeObject<List<ProductoHistorico>>(JsonConvert.SerializeObject(db.Producto));
                    data.TipoDocumento = db.TipoDocumento;
                    data.TipoUsuario = db.TipoUsuario;
                    data.TipoProducto = db.TipoProducto;
                    data.TipoConsulta = db.TipoConsulta;
                }
                return Ok(data);
            }
        }

        public RespuestaWebApi Registrar(DataJson datos)
        {
            lock (gate)
            {
                var u = datos.Usuario.FirstOrDefault();
                var encargado = datos.EncargadoSucursal.FirstOrDefault();
                if (u == null || encargado == null || string.IsNullOrWhiteSpace(u.EmailUsuario) || string.IsNullOrWhiteSpace(u.ClaveUsuario))
                    return Error("Datos de usuario incompletos");
                if (db.Usuario.Any(x => x.EmailUsuario == u.EmailUsuario))
                    return Error("El correo ya está registrado");
                if (!db.Sucursal.Any(s => s.IdSucursal == encargado.IdSucursal))
                    return Error("Sucursal no válida");
                u.IdUsuario = db.Usuario.Select(x => x.IdUsuario).DefaultIfEmpty().Max() + 1;
                u.Creado = DateTime.Now;
                encargado.IdEncargadoSucursal = db.EncargadoSucursal.Select(x => x.IdEncargadoSucursal).DefaultIfEmpty().Max() + 1;
                encargado.IdUsuario = u.IdUsuario;
                encargado.Creado = DateTime.Now;
                db.Usuario.Add(u);
                db.EncargadoSucursal.Add(encargado);
                Save();
                return Ok(new DataJson { UsuarioLog = Log(u) });
            }
        }

        public RespuestaWebApi Modificar(DataJson datos)
        {
            lock (gate)
            {
                var cambio = datos.Usuario.FirstOrDefault();
                var u = db.Usuario.FirstOrDefault(x => x.IdUsuario == cambio?.IdUsuario);
                var sucursal = datos.EncargadoSucursal.FirstOrDefault()?.IdSucursal;
                if (u == null || !db.Sucursal.Any(s => s.IdSucursal == sucursal))
                    return Error("Usuario o sucursal no válidos");
                u.NombreUsuario = cambio.NombreUsuario;
                u.FechaNacimientoUsuario = cambio.FechaNacimientoUsuario;
                u.ImagenUsuario = cambio.ImagenUsuario;
                u.Modificado = DateTime.Now;
                db.EncargadoSucursal.First(e => e.IdUsuario == u.IdUsuario).IdSucursal = sucursal.Value;
                Save();
                return Ok(new DataJson { UsuarioLog = Log(u) });
            }
        }

        public async Task<RespuestaWebApi> Foto(HttpRequest request, string carpeta)
        {
            if (!request.HasFormContentType)
                return Error("Falta la foto");
            var foto = (await request.ReadFormAsync()).Files.GetFile("foto");
            if (foto == null || foto.Length == 0)
                return Error("Falta la foto");
            var nombre = Guid.NewGuid().ToString("N") + Path.GetExtension(foto.FileName);
            Directory.CreateDirectory(Path.Combine(dataDir, "public", carpeta));
            using (var destino = File.Create(Path.Combine(dataDir, "public", carpeta, nombre)))
                await foto.CopyToAsync(destino);
            return Ok(new DataJson { fotoPersona = nombre });
        }

        public string PublicFile(string carpeta, string nombre)
        {
            var path = Path.Combine(dataDir, "public", Path.GetFileName(carpeta), Path.GetFileName(nombre));
            return File.Exists(path) ? path : null;
        }

        public RespuestaWebApi RegistrarPuntos(DataJson datos)
        {
            lock (gate)
            {
                var registro = datos.RegistroPunto.FirstOrDefault();
                if (registro == null || datos.RegistroPuntoDetalle.Count == 0)
                    return Error("Registro sin productos");
                registro.IdRegistroPunto = db.RegistroPunto.Select(x => x.IdRegistroPunto).DefaultIfEmpty().Max() + 1;
                registro.AprobadoRegistroPunto = false;
                registro.Creado = DateTime.Now;
                var siguiente = db.RegistroPuntoDetalle.Select(x => x.IdRegistroPuntoDetalle).DefaultIfEmpty().Max() + 1;
                foreach (var detalle in datos.RegistroPuntoDetalle)
                {
                    var puntos = db.CatalogoDetalle.FirstOrDefault(c => c.IdProducto == detalle.IdProducto);
                    if (puntos == null)
                        return Error("Producto fuera de catálogo");
                    detalle.IdRegistroPuntoDetalle = siguiente++;
                    detalle.IdRegistroPunto = registro.IdRegistroPunto;
                    detalle.CantidadPuntos = puntos.PuntosCatalagoDetalle * detalle.CantidadProducto;
                    detalle.Creado = DateTime.Now;
                }
                registro.CantidadPuntos = datos.RegistroPuntoDetalle.Sum(d => d.CantidadPuntos);
                db.RegistroPunto.Add(registro);
                db.RegistroPuntoDetalle.AddRange(datos.RegistroPuntoDetalle);
                Save();
                return Ok(new DataJson { RegistroPunto = new List<RegistroPunto> { registro }, RegistroPuntoDetalle = datos.RegistroPuntoDetalle });
            }
        }

        /// <summary>Approved points less every redemption that is not annulled.</summary>
        decimal Saldo(int idEncargadoSucursal)
        {
            var aprobados = db.RegistroPunto.Where(r => r.IdEncargadoSucursal == idEncargadoSucursal && r.AprobadoRegistroPunto).Select(r => r.IdRegistroPunto).ToHashSet();
            var ganados = db.RegistroPuntoDetalle.Where(d => aprobados.Contains(d.IdRegistroPunto)).Sum(d => d.CantidadPuntos);
            var canjeados = db.Canje.Where(c => c.IdEncargadoSucursal == idEncargadoSucursal && (c.AprobadoCanje || !c.IdUsuarioAprueba.HasValue)).Sum(c => c.CantidadPuntosCanje);
            return ganados - canjeados;
        }

        public RespuestaWebApi Canjear(DataJson datos)
        {
            lock (gate)
            {
                var canje = datos.Canje.FirstOrDefault();
                var premio = db.Premio.FirstOrDefault(p => p.IdPremio == canje?.IdPremio);
                if (premio == null)
                    return Error("Premio no válido");
                if (Saldo(canje.IdEncargadoSucursal) < premio.CantidadPuntosPremio)
                    return Error("No tienes puntos suficientes para este premio");
                canje.IdCanje = db.Canje.Select(x => x.IdCanje).DefaultIfEmpty().Max() + 1;
                canje.CantidadPuntosCanje = premio.CantidadPuntosPremio;
                canje.AprobadoCanje = false;
                canje.IdUsuarioAprueba = null;
                canje.EntregadoCanje = false;
                canje.Creado = DateTime.Now;
                db.Canje.Add(canje);
                Save();
                return Ok(new DataJson { Canje = new List<Canje> { canje } });
            }
        }

        public RespuestaWebApi EnviarCorreo(DataJson datos)
        {
            lock (gate)
            {
                var correo = datos.User.FirstOrDefault()?.name;
                if (!db.Usuario.Any(x => x.EmailUsuario == correo))
                    return Error("El correo no pertenece a ningún usuario");
                var codigo = RandomNumberGenerator.GetInt32(100000, 1000000).ToString();
                codigos[correo] = codigo;
                validados.Remove(correo);
                Console.WriteLine($"[correo] código de validación para {correo}: {codigo}");
                return Ok(new DataJson { ResultadoOperacion = true });
            }
        }

        public RespuestaWebApi ValidarCodigo(DataJson datos)
        {
            lock (gate)
            {
                var user = datos.User.FirstOrDefault();
                var valido = user?.name != null && codigos.TryGetValue(user.name, out var codigo) && codigo == user.pass;
                if (valido)
                    validados.Add(user.name);
                return Ok(new DataJson { ResultadoOperacion = valido });
            }
        }

        public RespuestaWebApi RestablecerClave(DataJson datos)
        {
            lock (gate)
            {
                var user = datos.User.FirstOrDefault();
                if (user?.name == null || !validados.Contains(user.name) || string.IsNullOrWhiteSpace(user.pass))
                    return Error("Código no validado");
                db.Usuario.First(x => x.EmailUsuario == user.name).ClaveUsuario = user.pass;
                validados.Remove(user.name);
                codigos.Remove(user.name);
                Save();
                return Ok(new DataJson { ResultadoOperacion = true });
            }
        }

        public RespuestaWebApi Consultar(DataJson datos)
        {
            lock (gate)
            {
                var consulta = datos.Consulta.FirstOrDefault();
                if (consulta == null || string.IsNullOrWhiteSpace(consulta.DescripcionConsulta) || !db.TipoConsulta.Any(t => t.IdTipoConsulta == consulta.IdTipoConsulta))
                    return Error("Consulta no válida");
                consulta.IdConsulta = db.Consulta.Select(x => x.IdConsulta).DefaultIfEmpty().Max() + 1;
                consulta.Creado = DateTime.Now;
                db.Consulta.Add(consulta);
                Save();
                return Ok(new DataJson { Consulta = new List<Consulta> { consulta } });
            }
        }
    }
}
