// Stand-in for the iTween tweening package: each tween moves, turns or scales its object in the frame loop,
// linearly whatever the ease type, and ends exactly on its target; pingPong goes there and back for ever.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
	public enum EaseType { linear, easeInOutBack, easeOutExpo }
	public enum LoopType { none, pingPong }

	internal static List<iTween> s_tweens = new List<iTween>();

	GameObject m_target;
	string m_kind;
	bool m_add;
	Hashtable m_args;
	float m_delay, m_time, m_elapsed;
	bool m_started, m_pingPong, m_unscaled;
	Vector3 m_from, m_to, m_last, m_moved;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Add(target, "position", false, args); }
	public static void MoveAdd(GameObject target, Hashtable args) { Add(target, "position", true, args); }
	public static void RotateTo(GameObject target, Hashtable args) { Add(target, "rotation", false, args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, "scale", false, args); }
	public static void ScaleAdd(GameObject target, Hashtable args) { Add(target, "scale", true, args); }

	public static void Stop(GameObject target) { s_tweens.RemoveAll(t => t.m_target == target); }

	static void Add(GameObject target, string kind, bool add, Hashtable args)
	{
		iTween tween = new iTween { m_target = target, m_kind = kind, m_add = add, m_args = args };
		tween.m_delay = Number(args, "delay", 0);
		tween.m_time = Number(args, "time", 1);
		tween.m_pingPong = args.ContainsKey("looptype") && (LoopType)args["looptype"] == LoopType.pingPong;
		tween.m_unscaled = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
		s_tweens.Add(tween);
	}

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	Vector3 Current
	{
		get
		{
			Transform t = m_target.transform;
			return m_kind == "position" ? t.position : m_kind == "rotation" ? t.eulerAngles : t.localScale;
		}
		set
		{
			Transform t = m_target.transform;
			if (m_kind == "position") t.position = value;
			else if (m_kind == "rotation") t.eulerAngles = value;
			else t.localScale = value;
		}
	}

	void Begin()
	{
		m_started = true;
		m_last = m_from = Current;
		Vector3 given = m_args.ContainsKey(m_kind) ? (Vector3)m_args[m_kind] : m_add ? Vector3.zero : m_from;
		given.x = Number(m_args, "x", given.x);
		given.y = Number(m_args, "y", given.y);
		given.z = Number(m_args, "z", given.z);
		m_to = m_add ? m_from + given : given;
		if (m_kind == "rotation")
			m_to = new Vector3(Nearest(m_from.x, m_to.x), Nearest(m_from.y, m_to.y), Nearest(m_from.z, m_to.z));
		if (m_args.ContainsKey("speed"))
			m_time = Vector3.Distance(m_from, m_to) / Number(m_args, "speed", 1);
	}

	/// <summary>The angle equal to to that lies within half a turn of from, so a rotation takes the short way.</summary>
	static float Nearest(float from, float to)
	{
		return from + Mathf.DeltaAngle(from, to);
	}

	/// <summary>Advances every tween whose object is active; called by the frame loop after Update.</summary>
	internal static void Step(float scaledDelta, float unscaledDelta)
	{
		foreach (iTween tween in s_tweens.ToArray())
		{
			if (tween.m_target == null) { s_tweens.Remove(tween); continue; }
			if (tween.m_target.activeInHierarchy) tween.Advance(tween.m_unscaled ? unscaledDelta : scaledDelta);
		}
	}

	void Advance(float dt)
	{
		if (m_delay > 0) { m_delay -= dt; if (m_delay > 0) return; dt = -m_delay; }
		if (!m_started) Begin();
		m_elapsed += dt;
		float phase = m_time <= 0 ? 1 : m_elapsed / m_time;
		if (m_pingPong) phase = phase % 2 <= 1 ? phase % 2 : 2 - phase % 2;
		else if (phase >= 1) { phase = 1; s_tweens.Remove(this); }
		Vector3 value = phase >= 1 ? m_to : Vector3.Lerp(m_from, m_to, phase);
		// An added amount keeps what else moved the object meanwhile (its parent, another tween).
		if (m_add) m_moved = m_moved + Current - m_last;
		Current = m_add ? value + m_moved : value;
		m_last = Current;
	}
}
