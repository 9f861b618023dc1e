using System;
using System.Collections;
using System.Windows.Forms;

namespace FPSLogViewer
{
	/// <summary>
	/// Abstract Base class which would be inherited by the Concrete Graph.
	/// </summary>
	public abstract class ElementGraph
	{
		/// <summary>
		/// Append the Device Staging data
		/// </summary>
		/// <param name="objCD"></param>
		public abstract void PopulateDeviceStage(Coordinate objCD);
		/// <summary>
		/// Append the NISRecvd Staging data
		/// </summary>
		/// <param name="objCD"></param>
		public abstract void PopulateNIRecvdStage(Coordinate objCD);
		/// <summary>
		/// Append the Renderer Staging data
		/// </summary>
		/// <param name="objCD"></param>
		public abstract void PopulateRendererStage(Coordinate objCD);
	}

	/// <summary>
	/// Concrete class for all Graphs
	/// </summary>
	public class Graph : ElementGraph 
	{
		/// <summary>
		/// Each list collects Coordinate objects in log order for one stage of this graph.
		/// </summary>
		private ArrayList Device_Stage = new ArrayList();
		private ArrayList NISRecvd_Stage = new ArrayList();
		private ArrayList Renderer_Stage = new ArrayList();

		private string szGraphName=null;
	
		/// <summary>
		/// No-arg Constructor
		/// </summary>
		public Graph() {}
		/// <summary>
		/// Preffered Graph Constructor with GraphName
		/// </summary>
		/// <param name="GraphName"></param>
		public Graph(string GraphName)
		{
			szGraphName = GraphName;
		}
		/// <summary>
		/// Graph's Indentification Name
		/// </summary>
		public string GraphName
		{
			get
			{
				return szGraphName;
			}
			set
			{
				szGraphName = value;
			}
		}
		/// <summary>
		/// Public interface to call the Polymorphic functions PopulateXStage..
		/// </summary>
		/// <param name="szToken"></param>
		public void PopulateStages(string[] szToken)
		{
			// Any bad line (too few tokens, non-numeric value, unparsable date, null stage) is
			// dropped silently, so one malformed entry never stops loading.
			try
			{
				Coordinate objCD = new Coordinate();
				// Parsing follows the current culture, so the decimal separator in the log must
				// match it.
				objCD.dParam = Convert.ToDouble(szToken [LOG_PARAM_INDEX]);
				string sDate = szToken[LOG_DATETIME_INDEX].Trim(' ').Trim('\n');
				DateTime TDateTime = DateTime.Parse(sDate.Trim('\n'));
				// Stored as an OLE Automation date so the chart can plot time as a double.
				objCD.dDateTime = TDateTime.ToOADate();
				// A stage token other than "1", "2" or "3" is ignored after the value and date
				// have already parsed.
				if(szToken[LOG_STAGE_INDEX].Trim(' ').CompareTo(LOG_STAGE_DEVICE) == 0)
				{
					PopulateDeviceStage(objCD);
				}
				else if(szToken[LOG_STAGE_INDEX].Trim(' ').CompareTo(LOG_STAGE_NISRECVD) == 0)
				{
					PopulateNIRecvdStage(objCD);
				}
				else if(szToken[LOG_STAGE_INDEX].Trim(' ').CompareTo(LOG_STAGE_RENDERER) == 0)
				{
					PopulateRendererStage(objCD);
				}
			}
			catch(Exception e) {}

		}

		/// <summary>
		/// Device Stage
		/// </summary>
		/// <param name="objCD"></param>
		public override void PopulateDeviceStage(Coordinate objCD)
		{
			Device_Stage.Add(objCD);
		}

		/// <summary>
		/// Return the values of the DeviceStage
		/// </summary>
		/// <returns></returns>
		public System.Collections.ArrayList GetDeviceStage()
		{
			// Returns the live list, so callers see and can change later additions.
			return Device_Stage;
		}

		/// <summary>
		/// NISRecvd-Stage
		/// </summary>
		/// <param name="objCD"></param>
		public override void PopulateNIRecvdStage(Coordinate objCD)
		{
			NISRecvd_Stage.Add(objCD);
		}

		/// <summary>
		/// Return the values of the NISRecvdStage
		/// </summary>
		/// <returns></returns>
		public System.Collections.ArrayList GetNIRecvdStage()
		{
			return NISRecvd_Stage;
		}

		/// <summary>
		/// Renderer-Stage
		/// </summary>
		/// <param name="objCD"></param>
		public override void PopulateRendererStage(Coordinate objCD)
		{
			Renderer_Stage.Add(objCD);
		}

		/// <summary>
		/// Return the values of the RendererStage
		/// </summary>
		/// <returns></returns>
		public System.Collections.ArrayList GetRendererStage()
		{
			return Renderer_Stage;
		}

		/// <summary>
		/// Constant
		/// </summary>
		public static int LOG_STAGE_INDEX = 1;
		/// <summary>
		/// Constant
		/// </summary>
		public static int LOG_PARAM_INDEX = 2;
		/// <summary>
		/// Constant
		/// </summary>
		public static int LOG_DATETIME_INDEX = 3;
		/// <summary>
		/// Constant
		/// </summary>
		public static string LOG_STAGE_DEVICE = "1";
		/// <summary>
		/// Constant
		/// </summary>
		public static string LOG_STAGE_NISRECVD = "2";
		/// <summary>
		/// Constant
		/// </summary>
		public static string LOG_STAGE_RENDERER = "3";
	}

	/// <summary>
	/// Graphs which is, as name suggests, collection of ArrayList for Graphs
	/// </summary>
	public class Graphs 
	{
		/// <summary>
		/// Collection of ArrayList storing the Graph ArrayList
		/// </summary>
		private ArrayList arrGraphs = new ArrayList();
		/// <summary>
		/// Attach a Concrete Graph Class to the client ArrayList
		/// </summary>
		/// <param name="objGraph"></param>
		public void Attach(Graph objGraph)
		{
			// Duplicate names are allowed; every graph whose name matches a line receives that
			// line.
			arrGraphs.Add(objGraph);
		}

        public void Clear()
        {
            arrGraphs.Clear();
        }

		/// <summary>
		/// Count the ArrayList of Graphs
		/// </summary>
		public int Count
		{
			get
			{
				return arrGraphs.Count;
			}
		}

		/// <summary>
		/// Client interface for calling the Collection of ArrayList of Stages
		/// </summary>
		/// <param name="szToken"></param>
		public void PopulateGraphStages(string[] szToken)
		{
			//For each ArrayList call the Population
			for(int iLoop=0;iLoop < arrGraphs.Count;iLoop++)
			{
				// A graph with a null name throws NullReferenceException here, which this loop
				// does not catch.
				if(((Graph)arrGraphs[iLoop]).GraphName.CompareTo(szToken[LOG_TYPE]) == 0) //get the corresponding Graph//
				{
					((Graph)arrGraphs[iLoop]).PopulateStages(szToken);
				}
			}
		}

		/// <summary>
		/// Public interface for this collection object
		/// </summary>
		/// <returns></returns>
		public System.Collections.ArrayList GetGraphs()
		{
			return arrGraphs;
		}

		/// <summary>
		/// 0 Always indicates the type of Graph(Our Implementation)
		/// </summary>
		public static int LOG_TYPE = 0;
	}
}
