/*
 * Implements IPlatformThemeManager as a holder of system bar appearance settings and a system seed
 * color. It has a SeedColorChanged event that callers fire through RaiseSeedColorChanged.
 */
using System;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Graphics;

namespace DevExpress.Maui.Core.Internal {
    public class PlatformThemeManager : IPlatformThemeManager {
        public bool ApplyThemeToSystemBars { get; set; }
        public AppTheme StatusBarForeground { get; set; }
        public Color StatusBarBackground { get; set; }
        public AppTheme NavigationBarForeground { get; set; }
        public Color NavigationBarBackground { get; set; }
        public HCTColorModel SystemSeedColor { get; set; }
        public SystemBarBehavior CurrentSystemBarBehavior { get; set; }
        public event EventHandler SeedColorChanged;

        public void Initialize() {
        }
        public void OnThemeChanged() {
        }
        public void UpdateSystemBars() {}
        /// <summary>
        /// Uses a null-conditional invoke, so raising the event with no subscribers does nothing.
        /// The sender is this manager and the arguments are EventArgs.Empty.
        /// </summary>
        public void RaiseSeedColorChanged() {
            SeedColorChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
