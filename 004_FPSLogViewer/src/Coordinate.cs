namespace FPSLogViewer
{
    public class Coordinate
    {
        /// <summary>
        /// Plain holder for two double values; dParam is stored in c and dDateTime is stored in d.
        /// </summary>
        private double c;
        private double d;
	    public double dParam
	    {
		    get { return c; }
		    set { c = value; }
	    }

        public double dDateTime
      {
          get { return d; }
          set { d = value; }
      }
    }
}
