// Stand-in for DevExpress MVVM (not served here): the parent view model link.
namespace DevExpress.Mvvm;

public interface ISupportParentViewModel
{
    object ParentViewModel { get; set; }
}
