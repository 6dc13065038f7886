// Stand-in for Xamarin.Forms.Platform.Android (the real one needs Android): Forms.Init, the activity, renderers and effects.
using System;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;

[assembly: ExportRenderer(typeof(Entry), typeof(EntryRenderer))]

namespace Xamarin.Forms
{
	public static class Forms
	{
		/// <summary>
		/// Ignores both arguments and sets up only platform services, a system resources provider
		/// and the exported renderers; Xamarin.Forms' Init does much more with the activity.
		/// </summary>
		public static void Init(Context activity, Bundle bundle)
		{
			Device.PlatformServices = DispatchProxy.Create<IPlatformServices, AndroidPlatformServices>();
			DependencyService.Register<ISystemResourcesProvider, AndroidSystemResourcesProvider>();
			Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
		}

		class AndroidSystemResourcesProvider : ISystemResourcesProvider
		{
			public IResourceDictionary GetSystemResources() => new ResourceDictionary();
		}

		// Only the services that the app reaches do anything.
		public class AndroidPlatformServices : DispatchProxy
		{
			/// <summary>
			/// BeginInvokeOnMainThread runs the action at once on the calling thread rather than
			/// posting it, and any other member throws NotSupportedException.
			/// </summary>
			protected override object Invoke(MethodInfo method, object[] args) => method.Name switch
			{
				"get_IsInvokeRequired" => false,
				"get_RuntimePlatform" => Device.Android,
				"get_RequestedTheme" => OSAppTheme.Light,
				"GetAssemblies" => AppDomain.CurrentDomain.GetAssemblies(),
				"BeginInvokeOnMainThread" => ((Action)args[0]).DynamicInvoke(),
				_ => throw new NotSupportedException(method.Name),
			};
		}
	}

	public class ExportRendererAttribute : HandlerAttribute
	{
		public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
	}
}

namespace Xamarin.Forms.Platform.Android
{
	public class FormsAppCompatActivity : global::Android.App.Activity
	{
		public static int TabLayoutResource { get; set; }
		public static int ToolbarResource { get; set; }

		/// <summary>
		/// Only sets Application.Current; Xamarin.Forms also creates and shows the renderers of the
		/// main page.
		/// </summary>
		protected void LoadApplication(Application application) => Application.Current = application;
	}

	public abstract class PlatformEffect : PlatformEffect<global::Android.Views.ViewGroup, AView> { }

	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs(TElement oldElement, TElement newElement) => (OldElement, NewElement) = (oldElement, newElement);

		public TElement OldElement { get; }
		public TElement NewElement { get; }
	}

	public interface IVisualElementRenderer : IRegisterable
	{
		VisualElement Element { get; }
		AView View { get; }
		void SetElement(VisualElement element);
		void UpdateLayout();
	}

	public class FormsViewGroup : global::Android.Views.ViewGroup
	{
		public FormsViewGroup(Context context) : base(context) { }
	}

	public class ViewRenderer<TView, TNativeView> : FormsViewGroup, IVisualElementRenderer, IEffectControlProvider
		where TView : View where TNativeView : AView
	{
		public ViewRenderer(Context context) : base(context) { }

		public TView Element { get; private set; }
		public TNativeView Control { get; private set; }
		VisualElement IVisualElementRenderer.Element => Element;
		AView IVisualElementRenderer.View => this;

		public void SetElement(VisualElement element)
		{
			var oldElement = Element;
			Element = (TView)element;
			OnElementChanged(new ElementChangedEventArgs<TView>(oldElement, Element));
			element.EffectControlProvider = this;
		}

		protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e) { }

		protected void SetNativeControl(TNativeView control)
		{
			Control = control;
			AddView(control);
		}

		// Places the view where the element's Forms bounds say, in pixels.
		public void UpdateLayout()
		{
			var bounds = Element.Bounds;
			Layout((int)Context.ToPixels(bounds.X), (int)Context.ToPixels(bounds.Y), (int)Context.ToPixels(bounds.Right), (int)Context.ToPixels(bounds.Bottom));
		}

		void IEffectControlProvider.RegisterEffect(Effect effect)
		{
			if (effect is PlatformEffect platformEffect)
			{
				platformEffect.SetContainer(this);
				platformEffect.SetControl(Control);
			}
		}
	}

	public class EntryRenderer : ViewRenderer<Entry, EditText>
	{
		public EntryRenderer(Context context) : base(context) { }

		protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
		{
			if (Control == null)
				SetNativeControl(new EditText(Context));
		}
	}

	// For elements that no renderer is registered for.
	class DefaultRenderer : ViewRenderer<View, AView>
	{
		public DefaultRenderer(Context context) : base(context) { }
	}

	public abstract class CellRenderer : IRegisterable
	{
		public AView GetCell(Cell item, AView convertView, global::Android.Views.ViewGroup parent, Context context) => GetCellCore(item, convertView, parent, context);

		protected virtual AView GetCellCore(Cell item, AView convertView, global::Android.Views.ViewGroup parent, Context context) => throw new NotSupportedException();
	}

	public static class Platform
	{
		static readonly BindableProperty RendererProperty = BindableProperty.CreateAttached("Renderer", typeof(IVisualElementRenderer), typeof(Platform), null);

		public static IVisualElementRenderer GetRenderer(VisualElement bindable) => (IVisualElementRenderer)bindable.GetValue(RendererProperty);

		public static void SetRenderer(VisualElement bindable, IVisualElementRenderer value) => bindable.SetValue(RendererProperty, value);

		public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, Context context)
		{
			var renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(element, context) ?? new DefaultRenderer(context);
			renderer.SetElement(element);
			return renderer;
		}
	}

	public static class ContextExtensions
	{
		// The device's display density, pixels per Forms unit.
		public static double Density { get; set; } = 1;

		/// <summary>
		/// Density is a settable static here, not read from the context's display metrics as
		/// Xamarin.Forms does, so ToPixels gives the same result for every context.
		/// </summary>
		public static double ToPixels(this Context self, double dp) => Math.Round(dp * Density);

		public static double FromPixels(this Context self, double pixels) => pixels / Density;
	}
}
