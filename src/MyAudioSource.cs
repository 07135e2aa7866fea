/*
 * Wraps an AudioSource added to the same GameObject in Awake and tracks play, pause and fade
 * states as flags. play, replay, stop, pause and resume set those flags directly, while fadeIn and
 * fadeOut only set up a timed fade that Update advances each frame by scaling volume against
 * startVolume. A finished fade-out calls stop, and Update also clears isPlaying once the source
 * stops on its own. Fades refuse to start while another fade or a pause is active, and fade-in
 * also refuses while something is playing.
 */
using UnityEngine;

public class MyAudioSource : MonoBehaviour {

	//--------------------------------
	// プロパティ
	//--------------------------------
	public AudioSource			source;			// ソース

	public bool					isPlaying{		// プレイ中か
		get; private set;
	}

	public bool					isPausing{		// 一時停止中か
		get; private set;
	}

	public bool					isFadingIn{		// フェードイン中か
		get; private set;
	}

	public bool					isFadingOut{	// フェードアウト中か
		get; private set;		
	}

	public AudioClip			clip{			// プレイ中のクリップ
		private set{}
		get{ return source.clip; }
	}
	//--------------------------------
	// メンバ変数
	//--------------------------------
	private float				startVolume;	// 再生開始時のボリューム
	private float				fadeTime;		// フェード時間
	private float				deltaTime;		// 経過時間

	// --------------------------------------------------
	// コンストラクタ
	// --------------------------------------------------
	public MyAudioSource(){
		
	}
	// --------------------------------------------------
	// MonoBehaviour メソッド
	// --------------------------------------------------
	private void Awake(){
		
		// 自身のオーディオソースを追加
		source = this.gameObject.AddComponent<AudioSource>();
		
		isPlaying    = false;
		isPausing    = false;
		isFadingIn   = false;
		isFadingOut  = false;
	}

	private void Update(){
		
		// Fades advance only while not paused, so pausing freezes deltaTime and the fade resumes
		// where it left off.
		if(isFadingIn && !isPausing){
			
			deltaTime += Time.deltaTime;
			
			// Clamping to fadeTime lets the exact equality check below detect the end; e.g.
			// fadeTime 2 and startVolume 0.8 give volume 0.2 after 0.5 s and 0.8 at 2 s.
			if(deltaTime > fadeTime){
				deltaTime = fadeTime;
			}
			
			// フェードインボリューム設定
			source.volume = deltaTime / fadeTime * startVolume;
			
			// フェードイン完了
			if(deltaTime == fadeTime){
				isFadingIn   = false;
				source.volume = startVolume;
			}
		}else if(isFadingOut && !isPausing){
			
			deltaTime += Time.deltaTime;
			
			if(deltaTime > fadeTime){
				deltaTime = fadeTime;
			}
			
			// フェードアウトボリューム設定
			source.volume = (1.0f -  deltaTime / fadeTime) * startVolume;
			
			// フェードアウト完了
			if(deltaTime == fadeTime){
				isFadingOut  = false;
				// Restores the pre-fade volume before stopping so a later replay does not start
				// silent.
				source.volume = startVolume;
				stop();
			}
		}
		
		// 再生完了
		if(isPlaying && !source.isPlaying){
			isPlaying = false;
		}
	}

	// --------------------------------------------------
	// 関数
	// --------------------------------------------------
	public void setLoop(bool b){
		source.loop = b;
	}

	public void setVolume( float v ){
		// Ignored during a fade so it does not fight the volume Update writes each frame.
		if (isFadingIn || isFadingOut) {
			return;
		}
		source.volume = v;
	}

	public void play(AudioClip clip, float volume){

		if(isPlaying){
			// Asking for the clip that is already playing is a no-op, so repeated calls do not
			// restart it.
			if(source.clip == clip){
				return;
			}
			source.Stop();
		}

		if(isPausing){
			source.Stop();
		}

		source.clip  = clip;
		source.volume = volume;

		source.Play();
		
		isPlaying    = true;
		isPausing    = false;
		isFadingIn   = false;
		isFadingOut  = false;
	}

	public void replay(){

		if(source.clip == null){
			return;
		}

		source.Stop();

		// Restarting mid-fade puts back the fade's target or starting volume instead of leaving a
		// partial value.
		if(isFadingIn || isFadingOut){
			source.volume = startVolume;
		}
		
		source.Play();
		
		isPlaying    = true;
		isPausing    = false;
		isFadingIn   = false;
		isFadingOut  = false;
	}

	public void stop(){
		
		source.Stop();

		if (isFadingIn || isFadingOut) {		
			source.volume = startVolume;
		}
		
		isPlaying    = false;
		isPausing    = false;
		isFadingIn   = false;
		isFadingOut  = false;
	}

	// 停止
	public void pause(){
		
		if(!isPlaying || isPausing){
			return;
		}
		
		source.Pause();
		
		// Clearing isPlaying while paused keeps Update's end-of-playback check from firing.
		isPlaying    = false;
		isPausing    = true;
	}
	
	// 再開
	public void resume(){
		
		if(!isPausing){
			return;
		}
		
		source.Play();
		
		isPlaying    = true;
		isPausing    = false;
	}

	public void fadeIn(AudioClip clip, float time, float volume){

		if(time <= 0.0f || isPlaying || isPausing || isFadingIn || isFadingOut){
			return;
		}

		// Starts at volume zero; Update then ramps toward the requested volume over time seconds.
		play(clip, 0.0f);
		
		startVolume = volume;
		deltaTime   = 0.0f;
		fadeTime    = time;
		isFadingIn  = true;
	}

	public void fadeOut(float time){

		if(time <= 0.0f || !isPlaying || isPausing || isFadingIn || isFadingOut){
			return;
		}

		// Fade-out starts from whatever volume is current and falls to zero.
		startVolume = source.volume;
		deltaTime   = 0.0f;
		fadeTime    = time;
		isFadingOut = true;
	}
}
