/*
 * Static helpers over caller-owned collections: a non-generic ArrayList and a string-to-int
 * Dictionary. They clear, add, count and remove by index, and read elements back with a cast to
 * the type they were stored as. The class holds no collection of its own, so every call works only
 * on the instance passed in.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace FootBallnN
{

	public class Colletionsn {
		public static float Gnravityn;
		public Colletionsn()
		{
		}

		public static  void CollectionBegin(ArrayList collectn)
		{
			collectn.Clear ();
		}
	
		public static  void CollecionAdd(ArrayList collectn, CollisionDataThisObjectsn objectn)
		{
			collectn.Add (objectn);
		}

		public static  void CollecionAdd2(ArrayList collectn,  SetToFutunreHistonryn objectn)
		{
			collectn.Add (objectn);
		}

		public static  void CollecionAddN3(ArrayList collectn, NDataOfOnlineUsenrN objectn)
		{
			collectn.Add (objectn);
		}

		/// <summary>
		/// The cast throws InvalidCastException if the element at indexn was stored as another
		/// type, and an index outside 0..Count-1 throws ArgumentOutOfRangeException; the other
		/// getters behave the same way.
		/// </summary>
		public static  NDataOfOnlineUsenrN GetnN3(ArrayList collectn, int indexn)
		{
			return (NDataOfOnlineUsenrN)collectn[indexn];
		}

		public static CollisionDataThisObjectsn CollecionGetn(ArrayList collectn, int indexn)
		{
			return (CollisionDataThisObjectsn)collectn[indexn];
		}

		public static  SetToFutunreHistonryn CollecionGetn2(ArrayList collectn, int indexn)
		{
			return (SetToFutunreHistonryn)collectn[indexn];
		}
	

		public static void CollecionAdd(ArrayList collectn, EventnDatan eventnDatan)
		{
			collectn.Add (eventnDatan);
		}

		/// <summary>
		/// Each new key starts with the value 0; Dictionary.Add throws ArgumentException if the key
		/// is already present, so a duplicate sender is never silently overwritten.
		/// </summary>
		public static void CollecionAddn2(Dictionary<string, int> collectn, string INSender)
		{
			collectn.Add (INSender, 0);
		}

		public static int CollecionCountn(ArrayList collectn)
		{
			return collectn.Count;
		}

		public static void CollecionRemoveObjectn(ArrayList collectn, int n)
		{
			collectn.RemoveAt (n);
		}

		public static void CollecionBeginN(Dictionary<string, int> collectn)
		{
			collectn.Clear ();
		}
	}
}
