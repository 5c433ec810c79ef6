/*
 * Lets a caller run a configuration callback on a UI object and get that same object back, so
 * setup can happen inside a larger construction expression. Every extension method here has the
 * same body: invoke the supplied handler with the instance, then return the instance. The methods
 * are overloads of one name, told apart by receiver type and by a matching delegate type declared
 * at the bottom of the class, one delegate per element type. The class holds no fields, so nothing
 * carries over between calls.
 */
namespace ParallaxGalleryControl
{
    /// <summary>
    /// Being internal and static, these extensions are visible only inside this assembly, and their
    /// method name differs from the names in the sibling classes for other views, so they do not
    /// clash with those overloads.
    /// </summary>
    internal static class SettingsViewController_804406c171e66b0d98394b0f6a087c30XamlApplyExtensions
	{
	/// <summary>
	/// AggressiveInlining asks the JIT to inline this small wrapper at its call sites; the
	/// behaviour is the same whether or not it does.
	/// </summary>
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Data.CollectionViewSource SettingsViewController_804406c171e66b0d98394b0f6a087c30_XamlApply(this global::Windows.UI.Xaml.Data.CollectionViewSource instance, global::ParallaxGalleryControl.SettingsViewController_804406c171e66b0d98394b0f6a087c30XamlApplyExtensions.XamlApplyHandler0 handler)
	{
	// The handler runs before the return, so any property it sets is already in place when the
	// caller receives the object; a null handler throws NullReferenceException here, and any
	// exception from the handler propagates with nothing returned.
	handler(instance);
	// The original reference is returned, never a replacement: the handler returns void, so it can
	// change the object's state but cannot substitute another instance.
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.RowDefinition SettingsViewController_804406c171e66b0d98394b0f6a087c30_XamlApply(this global::Windows.UI.Xaml.Controls.RowDefinition instance, global::ParallaxGalleryControl.SettingsViewController_804406c171e66b0d98394b0f6a087c30XamlApplyExtensions.XamlApplyHandler1 handler)
	{
	handler(instance);
	return instance;
	}

	/// <summary>
	/// ListView derives from ItemsControl, so for a ListView receiver with a lambda argument both
	/// this overload and the ListView one apply; C# picks the ListView overload because its
	/// receiver conversion is an identity conversion. Passing an existing XamlApplyHandler2
	/// delegate instead leaves this overload as the only candidate.
	/// </summary>
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.ItemsControl SettingsViewController_804406c171e66b0d98394b0f6a087c30_XamlApply(this global::Windows.UI.Xaml.Controls.ItemsControl instance, global::ParallaxGalleryControl.SettingsViewController_804406c171e66b0d98394b0f6a087c30XamlApplyExtensions.XamlApplyHandler2 handler)
	{
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.ScrollViewer SettingsViewController_804406c171e66b0d98394b0f6a087c30_XamlApply(this global::Windows.UI.Xaml.Controls.ScrollViewer instance, global::ParallaxGalleryControl.SettingsViewController_804406c171e66b0d98394b0f6a087c30XamlApplyExtensions.XamlApplyHandler3 handler)
	{
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.Grid SettingsViewController_804406c171e66b0d98394b0f6a087c30_XamlApply(this global::Windows.UI.Xaml.Controls.Grid instance, global::ParallaxGalleryControl.SettingsViewController_804406c171e66b0d98394b0f6a087c30XamlApplyExtensions.XamlApplyHandler4 handler)
	{
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.GroupStyle SettingsViewController_804406c171e66b0d98394b0f6a087c30_XamlApply(this global::Windows.UI.Xaml.Controls.GroupStyle instance, global::ParallaxGalleryControl.SettingsViewController_804406c171e66b0d98394b0f6a087c30XamlApplyExtensions.XamlApplyHandler5 handler)
	{
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.ListView SettingsViewController_804406c171e66b0d98394b0f6a087c30_XamlApply(this global::Windows.UI.Xaml.Controls.ListView instance, global::ParallaxGalleryControl.SettingsViewController_804406c171e66b0d98394b0f6a087c30XamlApplyExtensions.XamlApplyHandler6 handler)
	{
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.TextBlock SettingsViewController_804406c171e66b0d98394b0f6a087c30_XamlApply(this global::Windows.UI.Xaml.Controls.TextBlock instance, global::ParallaxGalleryControl.SettingsViewController_804406c171e66b0d98394b0f6a087c30XamlApplyExtensions.XamlApplyHandler7 handler)
	{
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.Border SettingsViewController_804406c171e66b0d98394b0f6a087c30_XamlApply(this global::Windows.UI.Xaml.Controls.Border instance, global::ParallaxGalleryControl.SettingsViewController_804406c171e66b0d98394b0f6a087c30XamlApplyExtensions.XamlApplyHandler8 handler)
	{
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.ContentControl SettingsViewController_804406c171e66b0d98394b0f6a087c30_XamlApply(this global::Windows.UI.Xaml.Controls.ContentControl instance, global::ParallaxGalleryControl.SettingsViewController_804406c171e66b0d98394b0f6a087c30XamlApplyExtensions.XamlApplyHandler9 handler)
	{
	handler(instance);
	return instance;
	}

	/// <summary>
	/// Button derives from ContentControl, so the same rule as for ListView and ItemsControl holds:
	/// a Button receiver with a lambda binds here, while passing an existing XamlApplyHandler9
	/// selects the ContentControl overload.
	/// </summary>
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.Button SettingsViewController_804406c171e66b0d98394b0f6a087c30_XamlApply(this global::Windows.UI.Xaml.Controls.Button instance, global::ParallaxGalleryControl.SettingsViewController_804406c171e66b0d98394b0f6a087c30XamlApplyExtensions.XamlApplyHandler10 handler)
	{
	handler(instance);
	return instance;
	}

    /// <summary>
    /// Each delegate takes exactly the element type of its matching overload and returns nothing;
    /// distinct delegate types do not convert to one another, so a handler built for one overload
    /// cannot be passed to another.
    /// </summary>
    public delegate void XamlApplyHandler0(global::Windows.UI.Xaml.Data.CollectionViewSource instance);
	public delegate void XamlApplyHandler1(global::Windows.UI.Xaml.Controls.RowDefinition instance);
	public delegate void XamlApplyHandler2(global::Windows.UI.Xaml.Controls.ItemsControl instance);
	public delegate void XamlApplyHandler3(global::Windows.UI.Xaml.Controls.ScrollViewer instance);
	public delegate void XamlApplyHandler4(global::Windows.UI.Xaml.Controls.Grid instance);
	public delegate void XamlApplyHandler5(global::Windows.UI.Xaml.Controls.GroupStyle instance);
	public delegate void XamlApplyHandler6(global::Windows.UI.Xaml.Controls.ListView instance);
	public delegate void XamlApplyHandler7(global::Windows.UI.Xaml.Controls.TextBlock instance);
	public delegate void XamlApplyHandler8(global::Windows.UI.Xaml.Controls.Border instance);
	public delegate void XamlApplyHandler9(global::Windows.UI.Xaml.Controls.ContentControl instance);
	public delegate void XamlApplyHandler10(global::Windows.UI.Xaml.Controls.Button instance);
	}
}
