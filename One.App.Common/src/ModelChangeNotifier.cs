/*
 * Base for models that report property changes: a subclass calls NotifyPropertyChanged with the
 * property name and new value, and every PropertyChanged subscriber receives both.
 */
using System;

namespace One.App.Common
{

    public class ModelChangeNotifier
    {

        public event EventHandler<PropertyChangedEventArgs> PropertyChanged;

        public void NotifyPropertyChanged(string property, object newValue)
        {
            // With no subscribers the call does nothing, so a model can notify before anyone
            // listens.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property, newValue));
            }
        }

        public class PropertyChangedEventArgs : EventArgs
        {
            public PropertyChangedEventArgs(string property, object newValue)
            {
                Property = property;
                NewValue = newValue;
            }

            public object NewValue { get; private set; }
            public string Property { get; private set; }
        }
    }
}
