/*
 * Models one Usertable row with a name, a decimal age and an address, capping both strings at 50
 * characters in their setters.
 */
using System;


namespace costassistant.model
{
	/// <summary>
	/// Object model for table Usertable.
	/// </summary>
	public class Usertable
	{
		// Instance variables
		protected string _name1;
		protected decimal _age1;
		protected string _address;

		// Constructors
		public Usertable()
		{
		}

		/// <summary>
		/// Assigns the fields directly, so the 50-character Address check in the setter does not
		/// run here, and Name1 stays null.
		/// </summary>
		public Usertable(decimal age1,string address)
		{
			_age1 = age1;
			_address = address;
		}

		// Properties

		/// <summary>
		/// Name
		/// </summary>
		public virtual string Name1
		{
			get{ return _name1;}
			set
			{
				// Null passes; a string of length 51 throws ArgumentOutOfRangeException before
				// assignment, so the old value is kept, while length 50 is accepted.
				if (value != null && value.Length > 50)
					throw new ArgumentOutOfRangeException("Invalid value for Name1", value, value.ToString());
				
				_name1 = value;
			}
		}

		/// <summary>
		/// Age
		/// </summary>
		public virtual decimal Age1
		{
			get{ return _age1;}
			set { _age1 = value;}
		}

		/// <summary>
		/// Address
		/// </summary>
		public virtual string Address
		{
			get{ return _address;}
			set
			{
				if (value != null && value.Length > 50)
					throw new ArgumentOutOfRangeException("Invalid value for Address", value, value.ToString());
				
				_address = value;
			}
		}


	}
}
