namespace Launcher.CALVINOR_API_Launcher_XamlTypeInfo
{
    /// <summary>
    /// Delegates that let the XAML type table get, set, fill and create members without reflection.
    /// </summary>
    internal delegate void Setter(object instance, object value);

    internal delegate object Getter(object instance);

    internal delegate void AddToCollection(object instance, object item);

    internal delegate void AddToDictionary(object instance, object key, object item);

    internal delegate object Activator();

    internal delegate object BoxInstanceMethod(object instance);

    internal delegate object CreateFromStringMethod(string args);

    internal delegate void StaticInitializer();
}
