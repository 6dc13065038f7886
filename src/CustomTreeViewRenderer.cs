/*
 * Replaces the renderer for Telerik's RadTreeView on Android so that template cells are sized from
 * their Xamarin.Forms content. When the element changes, the renderer registers a private cell
 * renderer for TreeViewTemplateCell and gives the list a vertical LinearLayoutManager. That cell
 * renderer wraps each cell's view renderer in a container. The container measures the cell to the
 * parent's width and to the Forms-requested height, and calls RequestLayout when the Forms view
 * reports a size, margin or measure change. Reflection reaches the InvalidateMeasure method and
 * the invalidation trigger, which are not public.
 */
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Content;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.DataControlsRenderer.Android;
using Telerik.XamarinForms.DataControls.TreeView;
using FormsViewGroup = Xamarin.Forms.Platform.Android.FormsViewGroup;
using System;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(RadTreeView), typeof(Lanlatix.Droid.CustomTreeViewRenderer))]

namespace Lanlatix.Droid
{
	public class CustomTreeViewRenderer : TreeViewRenderer
	{
		public CustomTreeViewRenderer(Context context) : base(context)
		{
		}

		protected override void OnElementChanged(ElementChangedEventArgs<RadTreeView> e)
		{
			base.OnElementChanged(e);
			RadExtendedListView listView = this.Control;
			if (listView != null)
			{
				// This registration is global, so every TreeViewTemplateCell rendered after this
				// point uses the custom cell renderer.
				Registrar.Registered.Register(typeof(Telerik.XamarinForms.DataControls.TreeView.TreeViewTemplateCell), typeof(CustomTreeViewTemplateCellRenderer));
				listView.SetLayoutManager(new LinearLayoutManager(this.Context));
			}
		}

		private class CustomTreeViewTemplateCellRenderer : CellRenderer
		{
			protected override Android.Views.View GetCellCore(Cell item, Android.Views.View convertView, ViewGroup parent, Context context)
			{
				ViewCell viewCell = (ViewCell)item;

				// Reuses a view renderer already attached to the cell's view. A new one is created
				// and attached only when none exists or its Element is null.
				var renderer = Xamarin.Forms.Platform.Android.Platform.GetRenderer(viewCell.View);
				if (renderer == null || renderer.Element == null)
				{
					renderer = Xamarin.Forms.Platform.Android.Platform.CreateRendererWithContext(viewCell.View, context);
					Xamarin.Forms.Platform.Android.Platform.SetRenderer(viewCell.View, renderer);
				}

				return new TreeViewTemplateCellContainer(context, renderer, viewCell);
			}
		}

		private class TreeViewTemplateCellContainer : FormsViewGroup
		{
			/// <summary>
			/// These are cached once per process and shared by all containers. They are filled the
			/// first time an InvalidationEventArgs instance is seen.
			/// </summary>
			private static Type invalidationEventArgsType;
			private static PropertyInfo triggerProperty;
			protected readonly ViewCell viewCell;

			protected readonly IVisualElementRenderer view;
			private MethodInfo invalidateMeasureMethod;
			public TreeViewTemplateCellContainer(Context context, IVisualElementRenderer view, ViewCell viewCell) : base(context)
			{
				this.viewCell = viewCell;
				this.view = view;
				this.AddView(view.View);
				this.viewCell.View.MeasureInvalidated += OnMeasureInvalidated;
				// Looks up the parameterless InvalidateMeasure on the element's runtime type,
				// including non-public instance methods.
				invalidateMeasureMethod = this.view.Element.GetType().GetMethod("InvalidateMeasure", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod, null, new Type[0], new ParameterModifier[0]);

			}
			protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
			{
				var itemWidth = ((Android.Views.View)this.Parent).Width;
				// Clears the cached measurement before measuring, so the next Measure call returns
				// fresh sizes.
				invalidateMeasureMethod.Invoke(view.Element, new object[0]);
				var finalSize = view.Element.Measure(double.PositiveInfinity, double.PositiveInfinity, MeasureFlags.IncludeMargins);
				// A fixed cell Height takes precedence. Otherwise the measured request is used.
				// Example: Height 0 and a request of 40 units at density 2 give 80 pixels.
				int itemHeight = (int)this.Context.ToPixels(this.viewCell.Height > 0 ? this.viewCell.Height : finalSize.Request.Height);
				this.SetMeasuredDimension(itemWidth, itemHeight);
			}

			protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
			{
				// Converts the native pixel bounds back to Forms units before laying out the child
				// at the origin.
				double width = this.Context.FromPixels(right - left);
				double height = this.Context.FromPixels(bottom - top);
				Xamarin.Forms.Layout.LayoutChildIntoBoundingRegion(this.view.Element, new Rectangle(0, 0, width, height));
				this.view.UpdateLayout();
			}
			private void OnMeasureInvalidated(object sender, EventArgs e)
			{
				var trigger = TryGetInvalidationTrigger(e);
				// Other triggers, and events whose arguments are not InvalidationEventArgs, do not
				// cause a relayout.
				if (trigger != null && (trigger.Value.HasFlag(InvalidationTrigger.SizeRequestChanged) || trigger.Value.HasFlag(InvalidationTrigger.MarginChanged) || trigger.Value.HasFlag(InvalidationTrigger.MeasureChanged)))
				{
					this.RequestLayout();
				}
			}
			protected override void Dispose(bool disposing)
			{
				if (disposing && viewCell != null && viewCell.View != null)
				{
					viewCell.View.MeasureInvalidated -= OnMeasureInvalidated;
					// Unsubscribing and clearing the cell's view releases the link between the
					// cell and this container.
					this.viewCell.View = null;
				}
				base.Dispose(disposing);
			}
			internal static InvalidationTrigger? TryGetInvalidationTrigger(EventArgs e)
			{
				var eType = e.GetType();
				if (invalidationEventArgsType == null && eType.FullName == "Xamarin.Forms.InvalidationEventArgs")
				{
					invalidationEventArgsType = eType;
					triggerProperty = eType.GetRuntimeProperty("Trigger");
				}

				// A type that does not match the cached one returns null. This covers plain
				// EventArgs and the case where nothing has been cached yet.
				if (eType != invalidationEventArgsType)
				{
					return null;
				}

				return (InvalidationTrigger)triggerProperty.GetValue(e);
			}
		}
	}
}
