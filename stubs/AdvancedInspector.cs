// Stand-in for Advanced Inspector (a Unity editor extension): [Inspect] shows a member or a method
// button in the editor's inspector; there is no editor here, so it only marks.
using System;

namespace AdvancedInspector
{
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
	public class InspectAttribute : Attribute
	{
		public InspectAttribute() { }
	}
}
