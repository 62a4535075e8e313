using UnityEngine;

/// <summary>
/// Tap hint: each pulse is a ring that grows and fades out; nothing shows between pulses.
/// </summary>
public class ImpulseShowTap : MonoBehaviour {
	const float PULSE_TIME = 1f;
	SpriteRenderer ring;
	int pulses;
	float pulseTimer;

	void Awake () {
		ring = Utils.Create<SpriteRenderer>(transform, Vector3.zero, "tap");
		ring.sprite = Resources.Load<Sprite>("Textures/ring");
		ring.enabled = false;
	}

	/// <summary>
	/// Plays one pulse and then as many more as repeats says.
	/// </summary>
	public void SendImpulse(int repeats){
		pulses = repeats + 1;
		pulseTimer = 0f;
		ring.enabled = true;
	}

	void Update () {
		if(pulses > 0){
			pulseTimer += Time.deltaTime;
			if(pulseTimer >= PULSE_TIME){
				pulseTimer = 0f;
				pulses --;
				ring.enabled = pulses > 0;
			}
			ring.transform.localScale = Vector3.one * (0.5f + pulseTimer);
			ring.color = new Color(1f, 1f, 1f, 1f - pulseTimer / PULSE_TIME);
		}
	}
}
