// Stand-in for Telerik UI for Xamarin (paid, not served) and AndroidX RecyclerView: the tree view and the list that shows its rows.
using Android.Content;
using Telerik.XamarinForms.DataControls;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;

namespace AndroidX.RecyclerView.Widget
{
	public class RecyclerView : Android.Views.ViewGroup
	{
		LayoutManager layoutManager;

		public RecyclerView(Context context) : base(context) { }

		public LayoutManager GetLayoutManager() => layoutManager;

		public void SetLayoutManager(LayoutManager layout) => layoutManager = layout;

		public abstract class LayoutManager : Java.Lang.Object { }
	}

	public class LinearLayoutManager : RecyclerView.LayoutManager
	{
		public LinearLayoutManager(Context context) { }
	}
}

namespace Telerik.XamarinForms.DataControls
{
	public class RadTreeView : View { }
}

namespace Telerik.XamarinForms.DataControls.TreeView
{
	public class TreeViewTemplateCell : ViewCell { }
}

namespace Telerik.XamarinForms.DataControlsRenderer.Android
{
	public class RadExtendedListView : AndroidX.RecyclerView.Widget.RecyclerView
	{
		public RadExtendedListView(Context context) : base(context) { }

		// A row for the cell, made by the cell renderer that the Registrar holds for it, at the list's width.
		public AView ShowRow(Cell cell)
		{
			var row = Registrar.Registered.GetHandlerForObject<CellRenderer>(cell).GetCell(cell, null, this, Context);
			AddView(row);
			row.Measure(Width | 1 << 30, 0);
			row.Layout(0, 0, row.MeasuredWidth, row.MeasuredHeight);
			return row;
		}
	}

	public class TreeViewRenderer : ViewRenderer<RadTreeView, RadExtendedListView>
	{
		public TreeViewRenderer(Context context) : base(context) { }

		protected override void OnElementChanged(ElementChangedEventArgs<RadTreeView> e)
		{
			if (Control == null && e.NewElement != null)
				SetNativeControl(new RadExtendedListView(Context));
		}
	}
}
