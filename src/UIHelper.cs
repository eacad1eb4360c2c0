/*
 * Applies per-form control property overrides stored in the database to a Web Forms page. The
 * settings list is loaded from the "on" tenant context and kept in the ASP.NET cache. It is then
 * filtered by the page's file name. Each matching control is found by ID anywhere in the page's
 * control tree, and its named property is set by reflection. ClearUICache drops the cached list so
 * that the next call reloads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;

namespace Online
{
    public static class UIHelper
    {
        private const string CacheKey = "UI_Settings_Cache";

        public static List<UI_Setting> GetUICustomizations()
        {
            // A missing or expired cache entry gives null, which triggers a reload.
            List<UI_Setting> settings = (List<UI_Setting>)HttpContext.Current.Cache[CacheKey];
            if (settings == null)
            {
                using (EDMSContainer db = new ConnectionStringProvider().GetTenantContext("on"))
                {
                    settings = db.UI_Settings.ToList();
                    // The entry expires thirty minutes after insertion, whether or not it is read.
                    HttpContext.Current.Cache.Insert(CacheKey, settings, null, DateTime.Now.AddMinutes(30), System.Web.Caching.Cache.NoSlidingExpiration);
                }
            }
            return settings;
        }

        public static void ApplyUICustomizations(Page page)
        {
            // Keeps only the file name without .aspx, so ~/Admin/Users.aspx gives Users;
            // same-named pages in different folders share settings.
            string formName = page.AppRelativeVirtualPath.Substring(page.AppRelativeVirtualPath.LastIndexOf("/") + 1).Replace(".aspx", "");
            List<UI_Setting> settings = GetUICustomizations().Where(u => u.FormName == formName).ToList();

            foreach (var setting in settings)
            {
                Control control = FindControlRecursive(page, setting.ControlId);
                if (control != null)
                {
                    ApplyProperty(control, setting.PropertyName, setting.PropertyValue);
                }
            }
        }

        private static Control FindControlRecursive(Control root, string id)
        {
            // The search is depth-first and the first match wins, so a duplicated ID in nested
            // containers receives the setting only once.
            if (root.ID == id) return root;
            foreach (Control ctrl in root.Controls)
            {
                Control fc = FindControlRecursive(ctrl, id);
                if (fc != null) return fc;
            }
            return null;
        }

        private static void ApplyProperty(Control control, string propertyName, string propertyValue)
        {
            PropertyInfo prop = control.GetType().GetProperty(propertyName);
            if (prop != null && prop.CanWrite)
            {
                // The type's converter reads widths, colors, enums and nullables too; it throws if the
                // stored text does not convert, which stops the rest of the settings from being applied.
                object value = System.ComponentModel.TypeDescriptor.GetConverter(prop.PropertyType).ConvertFromInvariantString(propertyValue);
                prop.SetValue(control, value, null);
            }
        }

        public static void ClearUICache()
        {
            HttpContext.Current.Cache.Remove(CacheKey);
        }
    }
}
