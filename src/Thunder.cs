/*
 * Holds one lightning flash's brightness, its fade-in and fade-out durations, and a lifetime timer
 * that the constructor starts at zero.
 */
using UnityEngine;

public struct Thunder {
	// 闪电亮度
	public float m_intensity;
	
	// 渐亮时间
	public float m_fadein_time;

	// 渐灭时间
	public float m_fadeout_time;

	// 闪电的生命周期计时器
	public float m_timer;

	public Thunder (float intensity , float fadein , float fadeout) {
		this.m_intensity = intensity;
		this.m_fadein_time = fadein;
		this.m_fadeout_time = fadeout;
		this.m_timer = 0;
	}
}
