namespace FPSLogViewer
{
    public class Coordinate
    {
        /// <summary>
        /// Plain holder for two double values: a log value and its time as an OLE Automation date.
        /// </summary>
        private double m_dParam;
        private double m_dDateTime;
	    public double dParam
	    {
		    get { return m_dParam; }
		    set { m_dParam = value; }
	    }

        public double dDateTime
      {
          get { return m_dDateTime; }
          set { m_dDateTime = value; }
      }
    }
}
