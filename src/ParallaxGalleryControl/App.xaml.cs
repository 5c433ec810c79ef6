namespace ParallaxGalleryControl
{
    /// <summary>
    /// Provides static access to the resources defined in every XAML file of the application
    /// </summary>
    public sealed partial class GlobalStaticResources
    {
    /// <summary>
    /// Each flag makes its method run its body at most once per process; once set, a flag is never
    /// cleared.
    /// </summary>
    private static bool _initialized;
	private static bool _stylesRegistered;
	private static bool _dictionariesRegistered;

    /// <summary>
    /// A parsing context that includes all dependencies of the application
    /// </summary>
    internal static Uno.UI.Xaml.XamlParseContext __ParseContext_ { get; } = new Uno.UI.Xaml.XamlParseContext()
		{
				AssemblyName = "ParallaxGalleryControl"
		}
		/// <summary>
		/// Carries the assembly name so that XAML parsed at run time resolves types from this
		/// assembly.
		/// </summary>
		;

    /// <summary>
    /// Initialize global static resources
    /// </summary>
    static GlobalStaticResources()
    {
    // The static constructor runs Initialize before any other static member is used, so the
    // framework resources exist before the first lookup.
    Initialize();
    }

    /// <summary>
    /// Initialize global static resources
    /// </summary>
    public static void Initialize()
    {
    if (!_initialized)
    {
    // The flag is set before the calls below, so a call back into Initialize during them returns
    // at once instead of recursing. It is not thread-synchronized.
    _initialized = true;
    // Order matters: the core framework initializes first, then the toolkit that builds on it.
    // Styles are registered only after both, and dictionaries by source after that.
    Uno.UI.GlobalStaticResources.Initialize();
        
    Uno.UI.Toolkit.GlobalStaticResources.Initialize();
        
    Uno.UI.GlobalStaticResources.RegisterDefaultStyles();
    
    Uno.UI.Toolkit.GlobalStaticResources.RegisterDefaultStyles();
    
    Uno.UI.GlobalStaticResources.RegisterResourceDictionariesBySource();
    
    Uno.UI.Toolkit.GlobalStaticResources.RegisterResourceDictionariesBySource();
}
    }

    /// <summary>
    /// Register styles in global static resources
    /// </summary>
    public static void RegisterDefaultStyles()
    {
    // Only flips the flag: this assembly has no default styles of its own to register.
    if (!_stylesRegistered)
    {
    _stylesRegistered = true;
    
    }
    }

    /// <summary>
    /// Register resource dictionaries in global static resources
    /// </summary>
    public static void RegisterResourceDictionariesBySource()
    {
    if (!_dictionariesRegistered)
    {
    // Only flips the flag: this assembly registers no dictionaries by source.
    _dictionariesRegistered = true;
    
    }
    }

    /// <summary>
    /// Register resource dictionaries in global static resources
    /// </summary>
    internal static void RegisterResourceDictionariesBySourceLocal()
    {
    }

    /// <summary>
    /// Finds the specified resource.
    /// </summary>
    /// <param name="name">Name of the resource.</param>
    /// <returns>Always null</returns>
    /// <remarks>
    /// This method is provided for binary backward compatibility. 
    /// It will always return null.
    /// </remarks>
    [global::System.Obsolete("This method is provided for binary backward compatibility. It will always return null.")]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public static global::System.Object FindResource(global::System.String name)
    {
    // Always returns null, whatever the name, including a null name.
    return null;
    }

}
}
