/*
 * Windows that MainForm names in its Form* properties but that the program doesn't open yet:
 * each is a plain window of the program.
 */
namespace EPDB_GalbelorPartDataBase
{
	using Tools;

	public class AddInDataBase : FormTemplate { }
	public class PNDetails : FormTemplate { }
	public class MPNDetails : FormTemplate { }
	public class MatesDetails : FormTemplate { }
	public class WorkflowValidate : FormTemplate { }
	public class PNStockView : FormTemplate { }
	public class SearchPNinPCBA : FormTemplate { }
	public class PCBADetails : FormTemplate { }
	public class PNCheckBox : FormTemplate { }
	public class SearchCaseInPN : FormTemplate { }
	public class PNreturnBox : FormTemplate { }
}
