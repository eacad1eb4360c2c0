// Small stand-in EF6 provider for PostgreSQL over Npgsql, written for this project because no
// EF6 provider for PostgreSQL is served here. This file holds the DbProviderServices entry point
// that Web.config registers for the invariant name "Npgsql".

using System;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using Npgsql;
using NpgsqlTypes;

namespace EF6Npgsql
{
    public sealed class NpgsqlServices : DbProviderServices
    {
        public static readonly NpgsqlServices Instance = new NpgsqlServices();

        private static readonly NpgsqlProviderManifest Manifest = new NpgsqlProviderManifest();

        private NpgsqlServices()
        {
        }

        /// <summary>
        /// The token is fixed and the connection is never opened, unlike the public EF6 provider
        /// for Npgsql, which reads the token from the server version.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return NpgsqlProviderManifest.Token;
        }

        /// <summary>
        /// The token is ignored and the one shared manifest is returned, whereas the public
        /// provider builds a manifest for the given token.
        /// </summary>
        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return Manifest;
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new NpgsqlCommand();
            SqlGenerator.Generate(commandTree, command);
            return CreateCommandDefinition(command);
        }

        protected override void SetDbParameterValue(DbParameter parameter, TypeUsage parameterType, object value)
        {
            parameter.Value = value ?? DBNull.Value;
        }

        /// <summary>
        /// Checking, creating and deleting a database all throw in this stub; the public provider
        /// queries pg_database and runs CREATE or DROP DATABASE.
        /// </summary>
        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            throw new NotSupportedException("EF6Npgsql does not check for databases; the database is made by an SQL script.");
        }

        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            throw new NotSupportedException("EF6Npgsql does not create databases; the database is made by an SQL script.");
        }

        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            throw new NotSupportedException("EF6Npgsql does not delete databases.");
        }

        internal static NpgsqlParameter CreateParameter(string name, TypeUsage type, object value)
        {
            var parameter = new NpgsqlParameter();
            parameter.ParameterName = name;
            parameter.NpgsqlDbType = GetNpgsqlDbType(type);
            parameter.Value = value ?? DBNull.Value;
            return parameter;
        }

        private static NpgsqlDbType GetNpgsqlDbType(TypeUsage type)
        {
            switch (NpgsqlProviderManifest.GetKind(type))
            {
                case PrimitiveTypeKind.Int16: return NpgsqlDbType.Smallint;
                case PrimitiveTypeKind.Int32: return NpgsqlDbType.Integer;
                case PrimitiveTypeKind.Int64: return NpgsqlDbType.Bigint;
                case PrimitiveTypeKind.Decimal: return NpgsqlDbType.Numeric;
                case PrimitiveTypeKind.Double: return NpgsqlDbType.Double;
                case PrimitiveTypeKind.Boolean: return NpgsqlDbType.Boolean;
                case PrimitiveTypeKind.String: return NpgsqlDbType.Text;
                case PrimitiveTypeKind.DateTime: return NpgsqlDbType.Timestamp;
                case PrimitiveTypeKind.Binary: return NpgsqlDbType.Bytea;
                default: throw new NotSupportedException("EF6Npgsql does not support parameters of type " + type.EdmType.Name + ".");
            }
        }
    }
}
