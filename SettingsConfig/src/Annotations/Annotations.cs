using System;

namespace SettingsConfig.Annotations
{
	/// <summary>
	/// Indicates that the marked method builds string by format pattern and (optional) arguments.
	/// Parameter, which contains format string, should be given in constructor.
	/// The format string should be in <see cref="string.Format(string,object[])"/> -like form.
	/// </summary>
	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method)]
	public sealed class StringFormatMethodAttribute : Attribute
	{
		/// <summary>
		/// formatParameterName names the parameter that holds the format string. For a method
		/// Log(string format, params object[] args) it would be "format".
		/// </summary>
		public StringFormatMethodAttribute(string formatParameterName)
		{
			FormatParameterName = formatParameterName;
		}

		/// <summary>
		/// The setter is private, so the name is fixed once the attribute is constructed.
		/// </summary>
		public string FormatParameterName { get; private set; }
	}

	/// <summary>
	/// Indicates that the function argument should be string literal and match one
	/// of the parameters of the caller function. For example, <see cref="ArgumentNullException"/> has such
	/// parameter.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	public sealed class InvokerParameterNameAttribute : Attribute { }

	/// <summary>
	/// Indicates that marked element should be localized or not.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class LocalizationRequiredAttribute : Attribute
	{
		/// <summary>
		/// Without an argument, the element is marked as requiring localization.
		/// </summary>
		public LocalizationRequiredAttribute() : this(true) { }

		/// <summary>
		/// Passing false marks an element as one that must not be localized.
		/// </summary>
		public LocalizationRequiredAttribute(bool required)
		{
			Required = required;
		}

		public bool Required { get; private set; }
	}

    /// <summary>
    /// When applied to an attribute, requires the type it is applied to
    /// to derive from the given base type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    [BaseTypeRequired(typeof(Attribute))]
    public sealed class BaseTypeRequiredAttribute : Attribute
    {
        /// <summary>
        /// baseType is the type that classes carrying the decorated attribute must derive from.
        /// This class applies itself with Attribute, so it may only mark attribute classes.
        /// </summary>
        public BaseTypeRequiredAttribute([NotNull] Type baseType)
        {
            BaseType = baseType;
        }

        /// <summary>
        /// Set only through the constructor, whose argument is marked not null.
        /// </summary>
        [NotNull] 
        public Type BaseType { get; private set; }
    }

	/// <summary>
	/// Indicates that the marked parameter is used only while the method runs.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter, Inherited = true)]
	public sealed class InstantHandleAttribute : Attribute { }

	/// <summary>
	/// Indicates that a method does not make any observable state changes.
	/// Its result should be used.
	/// </summary>
	/// <example><code>
	/// [Pure] int Multiply(int x, int y) { return x*y; } 
	/// 
	/// public void Foo() {
	///   Multiply(123, 42); // Waring: Result of pure method should not be ignored
	/// }
	/// </code></example>
	[AttributeUsage(AttributeTargets.Method, Inherited = true)]
	public sealed class PureAttribute : Attribute { }

    /// <summary>
    /// ASP.NET MVC attribute. Gives a location format for area master files.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcAreaMasterLocationFormatAttribute : Attribute
    {
        /// <summary>
        /// The format is not stored; only its value in the attribute metadata matters. Placeholders
        /// follow MVC view location formats, with {0} for the view, {1} for the controller and {2}
        /// for the area, as in "~/Areas/{2}/Views/{1}/{0}.master".
        /// </summary>
        public AspMvcAreaMasterLocationFormatAttribute(string format) { }
    }

    /// <summary>
    /// ASP.NET MVC attribute. Gives a location format for area partial views.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcAreaPartialViewLocationFormatAttribute : Attribute
    {
        /// <summary>
        /// Uses the same placeholders as the area master format, for example
        /// "~/Areas/{2}/Views/Shared/{0}.cshtml".
        /// </summary>
        public AspMvcAreaPartialViewLocationFormatAttribute(string format) { }
    }

    /// <summary>
    /// ASP.NET MVC attribute. Gives a location format for area views.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcAreaViewLocationFormatAttribute : Attribute
    {
        /// <summary>
        /// Uses the same placeholders, for example "~/Areas/{2}/Views/{1}/{0}.cshtml".
        /// </summary>
        public AspMvcAreaViewLocationFormatAttribute(string format) { }
    }

    /// <summary>
    /// ASP.NET MVC attribute. Gives a location format for master files.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcMasterLocationFormatAttribute : Attribute
    {
        /// <summary>
        /// There is no area here, so only {0} for the view and {1} for the controller apply, as in
        /// "~/Views/{1}/{0}.master".
        /// </summary>
        public AspMvcMasterLocationFormatAttribute(string format) { }
    }

    /// <summary>
    /// ASP.NET MVC attribute. Gives a location format for partial views.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcPartialViewLocationFormatAttribute : Attribute
    {
        /// <summary>
        /// Uses the non-area placeholders, for example "~/Views/Shared/{0}.cshtml".
        /// </summary>
        public AspMvcPartialViewLocationFormatAttribute(string format) { }
    }

    /// <summary>
    /// ASP.NET MVC attribute. Gives a location format for views.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcViewLocationFormatAttribute : Attribute
    {
        /// <summary>
        /// Uses the non-area placeholders, for example "~/Views/{1}/{0}.cshtml".
        /// </summary>
        public AspMvcViewLocationFormatAttribute(string format) { }
    }

    /// <summary>
    /// ASP.NET MVC attribute. Indicates that a parameter is an MVC master file name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcMasterAttribute : Attribute { }

    /// <summary>
    /// ASP.NET MVC attribute. Indicates that a parameter is an MVC model type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcModelTypeAttribute : Attribute { }

    /// <summary>
    /// ASP.NET MVC attribute. Indicates that a parameter is an MVC partial view name
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Method)]
    public sealed class AspMvcPartialViewAttribute : PathReferenceAttribute { }

    /// <summary>
    /// ASP.NET MVC attribute. Allows disabling inspections for MVC views within a class or a method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class)]
    public sealed class AspMvcSupressViewErrorAttribute : Attribute { }

    /// <summary>
    /// ASP.NET MVC attribute. Indicates that a parameter is an MVC display template name or a directory. 
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcDisplayTemplateAttribute : Attribute { }

    /// <summary>
    /// ASP.NET MVC attribute. Indicates that a parameter is an MVC editor template name or a directory.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcEditorTemplateAttribute : Attribute { }

    /// <summary>
    /// ASP.NET MVC attribute. Indicates that a parameter is an MVC template file name or a template directory. 
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcTemplateAttribute : Attribute { }

    /// <summary>
    /// ASP.NET MVC attribute. Indicates that a parameter is an MVC view name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Method)]
    public sealed class AspMvcViewAttribute : PathReferenceAttribute { }

    /// <summary>
    /// ASP.NET MVC attribute. Indicates that a parameter or property is an MVC action selector.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
    public sealed class AspMvcActionSelectorAttribute : Attribute { }

    /// <summary>
    /// Razor attribute. Indicates that a parameter or a method is a Razor section.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Method, Inherited = true)]
    public sealed class RazorSectionAttribute : Attribute { }

    /// <summary>
    /// Indicates that the value of the marked element can never be null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Delegate | AttributeTargets.Field)]
    public sealed class NotNullAttribute : Attribute { }

    /// <summary>
    /// Indicates that the method raises INotifyPropertyChanged.PropertyChanged for the property
    /// named by its argument.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute { }

    /// <summary>
    /// Indicates that a parameter is a path to a file or a folder.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class PathReferenceAttribute : Attribute { }
}
