/*
 * Represents a detected molecule as an integer pixel coordinate plus an intensity. For sorting,
 * molecules are ordered by X, then Y, then intensity, and equality is judged on the same three
 * fields.
 */
using System.Drawing;
using System;

namespace Bioinformatics
{
	public class SingleMolecule : IComparable
	{
		#region Properties

		public Point coordinate { get; set; }
		public double intensity { get; set; }

		#endregion

		#region Constructors
		public SingleMolecule()
		{

		}

		public SingleMolecule( Point coordinate, double intensity )
		{
			this.coordinate = coordinate;
			this.intensity = intensity;
		}
		#endregion

		#region Methods
        /// <summary>
        /// The argument must be a SingleMolecule, or the cast throws. Example: comparing (2,5,0.3)
        /// with (2,7,0.1) ties on X, so Y decides and the result is negative.
        /// </summary>
        public int CompareTo( Object obj )
		{
			SingleMolecule sm = ( SingleMolecule ) obj;
			if( coordinate.X == sm.coordinate.X && 
				coordinate.Y == sm.coordinate.Y && 
				intensity == sm.intensity )
			{
				return 0;
			}

			int result = coordinate.X.CompareTo( sm.coordinate.X );
			if( result == 0 )
				result = coordinate.Y.CompareTo( sm.coordinate.Y );
			if( result == 0 )
				result = intensity.CompareTo( sm.intensity );
			return result;
		}

		public override bool Equals( object obj )
		{
			if ( obj == null || GetType() != obj.GetType() )
			{
				return false;
			}

			SingleMolecule c2 = ( SingleMolecule ) obj;
			if ( coordinate.X == c2.coordinate.X &&
				coordinate.Y == c2.coordinate.Y &&
				intensity == c2.intensity )
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		#endregion
	}
}
