// Stand-in for DevExpress's criteria (not served here).
namespace DevExpress.Data.Filtering;

public abstract class CriteriaOperator { }
