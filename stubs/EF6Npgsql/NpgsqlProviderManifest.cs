// Small stand-in EF6 provider for PostgreSQL over Npgsql, written for this project because no
// EF6 provider for PostgreSQL is served here. This file holds the provider manifest: the store
// types are read from ProviderManifest.xml and mapped to and from the EDM primitive types.

using System;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.Xml;

namespace EF6Npgsql
{
    internal sealed class NpgsqlProviderManifest : DbXmlEnabledProviderManifest
    {
        internal const string Token = "9.5";

        internal NpgsqlProviderManifest()
            : base(ReadManifest())
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var name = storeType.EdmType.Name;
            PrimitiveType edmType;
            if (!StoreTypeNameToEdmPrimitiveType.TryGetValue(name, out edmType))
            {
                throw new NotSupportedException("EF6Npgsql does not know the store type " + name + ".");
            }

            switch (name)
            {
                case "numeric":
                    var precision = GetFacet(storeType, "Precision");
                    if (precision == null)
                    {
                        return TypeUsage.CreateDecimalTypeUsage(edmType);
                    }
                    var scale = GetFacet(storeType, "Scale");
                    return TypeUsage.CreateDecimalTypeUsage(edmType, Convert.ToByte(precision), Convert.ToByte(scale ?? 0));
                case "text":
                    return TypeUsage.CreateStringTypeUsage(edmType, true, false);
                case "varchar":
                    var maxLength = GetFacet(storeType, "MaxLength");
                    return maxLength == null
                        ? TypeUsage.CreateStringTypeUsage(edmType, true, false)
                        : TypeUsage.CreateStringTypeUsage(edmType, true, false, Convert.ToInt32(maxLength));
                case "timestamp":
                    var timePrecision = GetFacet(storeType, "Precision");
                    return TypeUsage.CreateDateTimeTypeUsage(edmType, timePrecision == null ? (byte?)null : Convert.ToByte(timePrecision));
                case "bytea":
                    return TypeUsage.CreateBinaryTypeUsage(edmType, false);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(edmType);
            }
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = GetKind(edmType);
            var storeType = StoreTypeNameToStorePrimitiveType[GetStoreTypeName(kind)];
            switch (kind)
            {
                case PrimitiveTypeKind.Decimal:
                    var precision = GetFacet(edmType, "Precision");
                    if (precision == null)
                    {
                        return TypeUsage.CreateDecimalTypeUsage(storeType);
                    }
                    var scale = GetFacet(edmType, "Scale");
                    return TypeUsage.CreateDecimalTypeUsage(storeType, Convert.ToByte(precision), Convert.ToByte(scale ?? 0));
                case PrimitiveTypeKind.String:
                    // Every string becomes unbounded text whatever its MaxLength or fixed-length
                    // facets, whereas the public EF6 provider for Npgsql keeps a set length as
                    // varchar or char.
                    return TypeUsage.CreateStringTypeUsage(storeType, true, false);
                case PrimitiveTypeKind.DateTime:
                    return TypeUsage.CreateDateTimeTypeUsage(storeType, null);
                case PrimitiveTypeKind.Binary:
                    return TypeUsage.CreateBinaryTypeUsage(storeType, false);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(storeType);
            }
        }

        /// <summary>
        /// Every information type throws in this stub, unlike the public EF6 provider for Npgsql,
        /// which returns its store schema definition and mapping here.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType)
        {
            throw new NotSupportedException("EF6Npgsql does not provide " + informationType + ".");
        }

        internal static PrimitiveTypeKind GetKind(TypeUsage type)
        {
            var primitive = type.EdmType as PrimitiveType;
            if (primitive == null)
            {
                throw new NotSupportedException("EF6Npgsql supports only primitive values, not " + type.EdmType.Name + ".");
            }
            return primitive.PrimitiveTypeKind;
        }

        // The store type name used in casts and for GetStoreType, without facets.
        internal static string GetStoreTypeName(PrimitiveTypeKind kind)
        {
            // Only these nine kinds have a store type here, so Guid, Single, Time and
            // DateTimeOffset values throw, unlike the public EF6 provider for Npgsql, which maps
            // them.
            switch (kind)
            {
                case PrimitiveTypeKind.Int16: return "int2";
                case PrimitiveTypeKind.Int32: return "int4";
                case PrimitiveTypeKind.Int64: return "int8";
                case PrimitiveTypeKind.Decimal: return "numeric";
                case PrimitiveTypeKind.Double: return "float8";
                case PrimitiveTypeKind.Boolean: return "bool";
                case PrimitiveTypeKind.String: return "text";
                case PrimitiveTypeKind.DateTime: return "timestamp";
                case PrimitiveTypeKind.Binary: return "bytea";
                default: throw new NotSupportedException("EF6Npgsql does not support the type " + kind + ".");
            }
        }

        private static object GetFacet(TypeUsage type, string name)
        {
            Facet facet;
            if (type.Facets.TryGetValue(name, false, out facet) && !facet.IsUnbounded)
            {
                return facet.Value;
            }
            return null;
        }

        private static XmlReader ReadManifest()
        {
            var stream = typeof(NpgsqlProviderManifest).Assembly.GetManifestResourceStream("EF6Npgsql.ProviderManifest.xml");
            return XmlReader.Create(stream);
        }
    }
}
