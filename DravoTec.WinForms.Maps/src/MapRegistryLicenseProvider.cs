/*
 * License provider for the maps component that delegates every request to one shared-code
 * RegistryLicenseProvider.
 */
namespace DravoTec.WinForms.Maps
{
    using DravoTec.WinForms.Internal;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;

    public sealed class MapRegistryLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// Each provider instance owns its own delegate.
        /// </summary>
        private DravoTec.WinForms.Internal.RegistryLicenseProvider m_provider = new DravoTec.WinForms.Internal.RegistryLicenseProvider();

        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            return this.m_provider.GetLicense(context, type, instance, allowExceptions);
        }
    }
}
