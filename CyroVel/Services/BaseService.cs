/*
 * Opens a SQLite database file in the local application data folder, makes sure a table exists for
 * each model type, and then writes the first row of each table back with Update. The connection
 * lives in a public field that Initialize fills on the first call and reuses on later calls, so
 * Initialize must run before anything reads _database. Any exception during the table steps is
 * swallowed, and the method reports true either way.
 */
using SQLite;
using CyroVel.Models;
using System;
using System.IO;
using System.Threading.Tasks;

namespace CyroVel.Services
{
    public class BaseService : IBaseService
    {
        /// <summary>
        /// Shared connection. It stays null until Initialize has run.
        /// </summary>
        public SQLiteConnection _database;

        /// <summary>
        /// Although declared async, the work runs synchronously, and the returned task is already
        /// complete.
        /// </summary>
        public async Task<bool> Initialize()
        {
            // Only the first call opens the file. Later calls reuse the connection but still
            // repeat every table and row step below.
            if (_database == null)
            {
                var dbPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FenbeTros.db3");
                _database = new SQLiteConnection(dbPath);
            }

            try
            {

                    // In sqlite-net, CreateTable creates a missing table or adds columns for new
                    // properties, so repeating it on every start keeps existing rows.
                    _database.CreateTable<Canje>();
                    _database.CreateTable<Catalogo>();
                    _database.CreateTable<CatalogoDetalle>();
                    _database.CreateTable<Comercio>();
                    _database.CreateTable<EncargadoPais>();
                    _database.CreateTable<EncargadoProducto>();
                    _database.CreateTable<EncargadoSucursal>();
                    _database.CreateTable<EncargadoZona>();
                    _database.CreateTable<Pais>();
                    _database.CreateTable<Premio>();
                    _database.CreateTable<PremioHistorico>();
                    _database.CreateTable<Producto>();
                    _database.CreateTable<ProductoHistorico>();
                    _database.CreateTable<RegistroPunto>();
                    _database.CreateTable<RegistroPuntoDetalle>();
                    _database.CreateTable<Sucursal>();
                    _database.CreateTable<TipoDocumento>();
                    _database.CreateTable<TipoUsuario>();
                    _database.CreateTable<TipoProducto>();
                    _database.CreateTable<Usuario>();
                    _database.CreateTable<Zona>();
                    _database.CreateTable<Consulta>();
                    _database.CreateTable<TipoConsulta>();

                    // FirstOrDefault yields null on an empty table. Any exception here or earlier
                    // jumps to the catch and skips the remaining steps.
                    _database.Update(_database.Table<Canje>().FirstOrDefault());
                    _database.Update(_database.Table<Catalogo>().FirstOrDefault());
                    _database.Update(_database.Table<CatalogoDetalle>().FirstOrDefault());
                    _database.Update(_database.Table<Comercio>().FirstOrDefault());
                    _database.Update(_database.Table<EncargadoPais>().FirstOrDefault());
                    _database.Update(_database.Table<EncargadoProducto>().FirstOrDefault());
                    _database.Update(_database.Table<EncargadoSucursal>().FirstOrDefault());
                    _database.Update(_database.Table<EncargadoZona>().FirstOrDefault());
                    _database.Update(_database.Table<Pais>().FirstOrDefault());
                    _database.Update(_database.Table<Premio>().FirstOrDefault());
                    _database.Update(_database.Table<PremioHistorico>().FirstOrDefault());
                    _database.Update(_database.Table<Producto>().FirstOrDefault());
                    _database.Update(_database.Table<ProductoHistorico>().FirstOrDefault());
                    _database.Update(_database.Table<RegistroPunto>().FirstOrDefault());
                    _database.Update(_database.Table<RegistroPuntoDetalle>().FirstOrDefault());
                    _database.Update(_database.Table<Sucursal>().FirstOrDefault());
                    _database.Update(_database.Table<TipoDocumento>().FirstOrDefault());
                    _database.Update(_database.Table<TipoUsuario>().FirstOrDefault());
                    _database.Update(_database.Table<TipoProducto>().FirstOrDefault());
                    _database.Update(_database.Table<Usuario>().FirstOrDefault());
                    _database.Update(_database.Table<Zona>().FirstOrDefault());
                    _database.Update(_database.Table<Consulta>().FirstOrDefault());
                    _database.Update(_database.Table<TipoConsulta>().FirstOrDefault());
                }
            catch (Exception)
            {
                
            }

                // True is returned whether or not the try block completed.
                return await Task.FromResult<bool>(true);
        }

    }
}
