using System.Collections.Specialized;
using System.Configuration;

namespace Scanner.Properties {
    
    internal sealed partial class Settings {
        
        public Settings() {
            // Mono does not save a collection that still comes from its default value when it is
            // changed in place, as MainForm changes its string collections, only when it is
            // assigned; so each collection is assigned again before a save.
            this.SettingsSaving += (sender, e) => {
                foreach (SettingsPropertyValue value in this.PropertyValues) {
                    if (value.PropertyValue is StringCollection) {
                        value.PropertyValue = value.PropertyValue;
                    }
                }
            };
        }
    }
}
