/*
 * Holds the physical type of up to four ports, A to D, parsed from a string with one character per
 * port, and derives coupler, terminal, backplane and sub-network tests from those port types.
 * Instances do not change after Parse. Equality and hashing compare the four port values, and a
 * shared Empty instance with default ports serves as the no-physics value.
 */
namespace EtherCAT;

using System;
using System.Collections.Generic;

public class Physics
{
	private Physics()
	{
	}

	public static Physics Empty
	{
		get
		{
			return _empty;
		}
	}

	public bool IsEmpty
	{
		get
		{
			// True when all four ports equal those of the default-constructed Empty instance, for
			// example the result of Parse on an empty string.
			return Equals(_empty);
		}
	}

	#region Parsing
	public static Physics Parse(String str)
	{
		Physics physics = new Physics();
		// Character i sets port i: Parse("YK") gives PortA Y and PortB K and leaves C and D at
		// their defaults. setPort ignores characters past the fourth, and an unrecognised
		// character leaves its port None.
		for(int i = 0; i < str.Length; i++) 
		{
			char pc = str[i];

            PhysicsPortType port = PhysicsPortType.None;
            switch(pc) 
			{
				case 'Y':
					port = PhysicsPortType.Y;
					break;
				case 'F':
					port = PhysicsPortType.F;
					break;
				case 'B':
					port = PhysicsPortType.B;
					break;
				case 'K':
					port = PhysicsPortType.K;
					break;
				case ' ':
					port = PhysicsPortType.None;
					break;
			}
			physics.setPort(i, port);
		}
		return physics;
	}
	#endregion

	#region Properties
	private void setPort(int port, PhysicsPortType val) 
	{
		switch(port) 
		{
			case 0:
				_portA = val;
				break;
			case 1:
				_portB = val;
				break;
			case 2:
				_portC = val;
				break;
			case 3:
				_portD = val;
				break;
		}
	}

	PhysicsPortType _portA;
	public PhysicsPortType PortA
	{
		get
		{
			return _portA;
		}
	}

	PhysicsPortType _portB;
	public PhysicsPortType PortB
	{
		get
		{
			return _portB;
		}
	}

	PhysicsPortType _portC;
	public PhysicsPortType PortC
	{
		get
		{
			return _portC;
		}
	}

	PhysicsPortType _portD;
	public PhysicsPortType PortD
	{
		get
		{
			return _portD;
		}
	}

	public PhysicsPortType[] Ports
	{
		get
		{
			return new PhysicsPortType[] { _portA, _portB, _portC, _portD, };
		}
	}

	public int UsedPorts
	{
		get
		{
			int c = 0;
			foreach(PhysicsPortType p in Ports) 
			{
				if(p != PhysicsPortType.None) 
					c++;
			}
			return c;
		}
	}
	#endregion

	#region Methods
	public override String ToString()
	{
		String str = String.Empty;
		foreach(PhysicsPortType type in Ports) 
		{
            if (type != PhysicsPortType.None)
                str = str + type.ToString();
		}
		return str;
	}
	#endregion

	#region Helper
	public bool HasEBusBackplane
	{
		get
		{
			return countPortPhysics(PhysicsPortType.K) > 0;
		}
	}

	public bool HasSubNet
	{
		get
		{
			if(IsEmpty)
				return false;

			// A coupler needs at least three used ports. A terminal needs at least one Y port and
			// exactly two K ports, so KYK gives true while KY gives false.
			if(IsCoupler) 
			{
				return (UsedPorts >= 3);
			}
			else if(IsTerminal) 
			{
			    int count_Y = countPortPhysics(PhysicsPortType.Y);
			    int count_K = countPortPhysics(PhysicsPortType.K);
				return (count_Y > 0 && count_K == 2);
			}
			return false;
		}
	}

	public bool IsCoupler
	{
		get
		{
			if(IsEmpty)
				return false;

			return (PortA == PhysicsPortType.Y || PortA == PhysicsPortType.F);
		}
	}

	public bool IsTerminal
	{
		get
		{
			if(IsEmpty)
				return false;

			return PortA == PhysicsPortType.K;
		}
	}

	private int countPortPhysics(PhysicsPortType type) 
	{
		int c=0;
		foreach(PhysicsPortType p in Ports) 
		{
			if(type == p)
				c++;
		}
		return c;
	}
	#endregion

    #region Equal-Comparer and Overloads

	public override bool Equals(object obj)
	{
		if(obj == null)
			return false;
		if(this.GetType() != obj.GetType())
			return false;

		Physics p = (Physics)obj;
		if(!this._portA.Equals(p._portA))
			return false;
		if(!this._portB.Equals(p._portB))
			return false;
		if(!this._portC.Equals(p._portC))
			return false;
		if(!this._portD.Equals(p._portD))
			return false;

		return true;
	}

	public static bool operator == (Physics o1, Physics o2)
	{
		// Object.Equals is used instead of == here, because == would call this operator
		// recursively and overflow the stack; two nulls compare equal.
		if(Object.Equals(o1, null))
			return Object.Equals(o2, null);

		return o1.Equals(o2);
	}

	public static bool operator != (Physics o1, Physics o2)
	{
		return !(o1 == o2);
	}

	public override int GetHashCode()
	{
		int hashCode = 10;
		// Combines the same four fields that Equals compares, so equal instances produce equal
		// hashes.
		hashCode = 91 * hashCode + (int)_portA;
		hashCode = 91 * hashCode + (int)_portB;
		hashCode = 91 * hashCode + (int)_portC;
		hashCode = 91 * hashCode + (int)_portD;
		return hashCode;
	}
    #endregion

	static Physics _empty = new Physics();
}
