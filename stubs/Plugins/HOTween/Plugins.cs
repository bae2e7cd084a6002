// Stand-in for HOTween's tween plug-ins (ABSTweenPlugin): one tweened field or property of a target (headless).
using System;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween.Plugins {
	/// Tweens a float, Vector3, Color or Quaternion member (a Quaternion by its Euler angles, the short way round unless relative).
	public class ABSTweenPlugin {
		public readonly string propName;
		readonly object endValue;
		readonly bool isRelative;
		PropertyInfo property;
		FieldInfo field;
		Type type;
		float[] start, change;

		internal ABSTweenPlugin(string propName, object endValue, bool isRelative) {
			this.propName = propName;
			this.endValue = endValue;
			this.isRelative = isRelative;
		}

		/// Reads the start value from the target when the tween starts; false (logged) when the target has no such member.
		internal bool Startup(object target) {
			property = target.GetType().GetProperty(propName, BindingFlags.Public | BindingFlags.Instance);
			if (property == null) field = target.GetType().GetField(propName, BindingFlags.Public | BindingFlags.Instance);
			if (property == null && field == null) {
				Debug.LogError("HOTween: " + target.GetType().Name + " has no property or field " + propName);
				return false;
			}
			type = property != null ? property.PropertyType : field.FieldType;
			start = ToFloats(property != null ? property.GetValue(target) : field.GetValue(target));
			float[] end = ToFloats(endValue);
			change = new float[start.Length];
			for (int i = 0; i < start.Length; i++) {
				if (isRelative) change[i] = end[i];
				else if (type == typeof(Quaternion)) change[i] = Mathf.DeltaAngle(start[i], end[i]);
				else change[i] = end[i] - start[i];
			}
			return true;
		}

		/// Sets the member to start + change * factor (the eased time, may leave 0..1).
		internal void Apply(object target, float factor) {
			float[] v = new float[start.Length];
			for (int i = 0; i < v.Length; i++) v[i] = start[i] + change[i] * factor;
			object value = FromFloats(v);
			if (property != null) property.SetValue(target, value);
			else field.SetValue(target, value);
		}

		static float[] ToFloats(object v) {
			if (v is Vector3 a) return new[] { a.x, a.y, a.z };
			if (v is Quaternion q) return ToFloats(q.eulerAngles);
			if (v is Color c) return new[] { c.r, c.g, c.b, c.a };
			return new[] { Convert.ToSingle(v) };
		}

		object FromFloats(float[] f) {
			if (type == typeof(Vector3)) return new Vector3(f[0], f[1], f[2]);
			if (type == typeof(Quaternion)) return Quaternion.Euler(f[0], f[1], f[2]);
			if (type == typeof(Color)) return new Color(f[0], f[1], f[2], f[3]);
			return f[0];
		}
	}
}
