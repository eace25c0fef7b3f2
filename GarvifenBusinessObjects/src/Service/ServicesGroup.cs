using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Service
{
	[Serializable]
	[DataContract(Name = "ServicesGroup", Namespace = "")]
	public class ServicesGroup : IComparable
	{
		/// <summary>
		/// A shared static instance with id -1; its Items list is mutable and shared by everyone
		/// who uses it.
		/// </summary>
		public static readonly ServicesGroup TopGroup = new ServicesGroup(-1, "Лучшее", "Лучшее");

		[DataMember]
		[ObjectLogger(SearchKey = true)]
		private int groupId;
		[DataMember(EmitDefaultValue = false)]
		private string groupName;
		[DataMember(EmitDefaultValue = false)]
		private string groupDescr;

		/// <summary>
		/// Items has no DataMember, so it is not carried by data contract serialization.
		/// </summary>
		public List<ServiceInfo> Items { get; set; }
		public ServicesGroup()
		{
			this.Items = new List<ServiceInfo>();
		}

		public ServicesGroup(int groupId, string groupName, string groupDescr)
			: this()
		{
			this.groupId = groupId;
			this.groupName = groupName;
			this.groupDescr = groupDescr;
		}

		public override string ToString()
		{
			return this.groupName;
		}

		public int CompareTo(object obj)
		{
			if (obj is ServicesGroup)
			{
				ServicesGroup t = obj as ServicesGroup;
				return this.GroupID.CompareTo(t.GroupID);
			}
			throw new ArgumentException("Object is not a ServicesGroup");
		}

		public override int GetHashCode()
		{
			// The hash is derived from GroupID only, so groups that are equal by GroupID
			// hash the same.
			return this.groupId.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			ServicesGroup group = obj as ServicesGroup;
			if ((object)group == null) return false;
			return (this.GroupID == group.GroupID);
		}

		public int GroupID
		{
			get { return this.groupId; }
			set { this.groupId = value; }
		}
		public string GroupName
		{
			get { return this.groupName; }
			set { this.groupName = value; }
		}
		public string GroupDescription
		{
			get { return this.groupDescr; }
			set { this.groupDescr = value; }
		}

		[DataMember]
		public bool GroupOnSite
		{
			get;
			set;
		}

		[DataMember(EmitDefaultValue = false)]
		public string DetailsForCheckingDuplicates
		{
			get;
			set;
		}
	}

	[DataContract(Name = "ServicesGroups", Namespace = "")]
	public class ServicesGroups : IComparable, IEquatable<ServicesGroups>
	{
		public ServicesGroups()
		{ }

		[DataMember]
		[ObjectLogger(SearchKey = true)]
		public decimal ServicesGroupsId
		{
			get;
			set;
		}

		[DataMember]
		public decimal? ParentServicesGroupsId
		{
			get;
			set;
		}

		[DataMember]
		public string ServicesGroupsName
		{
			get;
			set;
		}

		public int CompareTo(object obj)
		{
			if (obj is ServicesGroups)
			{
				ServicesGroups t = obj as ServicesGroups;
				var c = this.ServicesGroupsId.CompareTo(t.ServicesGroupsId);
				// When ids tie, a null parent sorts as -1, which puts it before any non-negative
				// parent id.
				if (c == 0)
					c = this.ParentServicesGroupsId.GetValueOrDefault(-1).CompareTo(t.ParentServicesGroupsId.GetValueOrDefault(-1));
				return c;
			}
			throw new ArgumentException("Object is not a ServicesGroups");
		}

		public override string ToString()
		{
			return this.ServicesGroupsName;
		}

		public bool Equals(ServicesGroups other)
		{
			// This throws NullReferenceException when other is null.
			return this.ServicesGroupsId.Equals(other.ServicesGroupsId);
		}

		public override bool Equals(object obj)
		{
			// For null it falls back to reference equality, which returns false.
			if (obj == null) return base.Equals(obj);

			// Any other type throws instead of returning false, unlike the sibling classes.
			if (!(obj is ServicesGroups))
				throw new InvalidCastException("The 'obj' argument is not a ServicesGroups object.");
			else
				return Equals(obj as ServicesGroups);
		}

		public override int GetHashCode()
		{
			return this.ServicesGroupsId.GetHashCode();
		}
	}
}
