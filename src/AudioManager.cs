/*
 * Wraps MyAudioSource components: one looping background-music source, plus a fixed pool of
 * sound-effect sources created in Start. AudioTag on the same GameObject maps BGM_TAG and SE_TAG
 * values to Resources paths and volumes, and the path "None" means nothing is played. Clips are
 * loaded through Resources.Load and cached per path, and played volumes are the master volume
 * times the tag volume. A per-frame counter limits and attenuates repeats of the same sound
 * effect, and LateUpdate resets it. Start must have run before any play call, because the sources
 * and audioTag are only assigned there.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// AudioSource の Wrapperです
public class AudioManager : Singleton<AudioManager>
{
    /// <summary>
    /// The single BGM source, set to loop in Start.
    /// </summary>
    private MyAudioSource BGMSource;
    /// <summary>
    /// Pool of size maxPlayingSENum, filled in Start. It stays null when maxPlayingSENum is zero or
    /// less.
    /// </summary>
    private MyAudioSource[] SESources;

	private AudioTag audioTag;		// AudioManager を総括するタグ

    /// <summary>
    /// Keyed by the Resources path, not by tag. BGM entries leave only through unloadBGMFile, and
    /// SE entries are never removed.
    /// </summary>
    private Dictionary<string,AudioClip> BGMCasheDic = new Dictionary<string, AudioClip>();
    private Dictionary<string,AudioClip> SECasheDic = new Dictionary<string, AudioClip>();

    [SerializeField]
    [Range(0f, 1f)]
    [Label("BGM マスターボリューム")]
	private float MasterBGMVolume=1.0f;

    [SerializeField]
    [Range(0f, 1f)]
    [Label("SE マスターボリューム")]
    private float MasterSEVolume=1.0f;

    /// <summary>
    /// Tag volume of the last BGM started. setBGMVolume and resetBGMVolume scale from it rather
    /// than from the source's current volume.
    /// </summary>
    private float bgmVolume=1.0f;

    [SerializeField]
	[Label("SEを鳴らせる最大数")]
    private int maxPlayingSENum = 10;

    [SerializeField]
	[Label("同じSEを1Frame内で鳴らせる最大数")]	// 指定数以上鳴っていれば鳴らさない
    private int playingSameSENum = 5;

    private bool BGMOn = true;
    private bool SEOn = true;

    /// <summary>
    /// Number of times each SE path has been requested during the current frame, used by
    /// playSEFile.
    /// </summary>
    private Dictionary<string,int> oneFrameSE = new Dictionary<string, int>();
		
// ==================== 初期化

    void Start()
    {
        DontDestroyOnLoad(gameObject);

        BGMSource = gameObject.AddComponent<MyAudioSource>();
        BGMSource.setLoop(true);

		if (maxPlayingSENum> 0) {
	        SESources = new MyAudioSource[maxPlayingSENum];
	        for (int i=0; i<maxPlayingSENum; i++) {
	            SESources[i] = gameObject.AddComponent<MyAudioSource>();
	        }
		}

		audioTag = GetComponent<AudioTag>();
    }

    /// <summary>
    /// LateUpdate runs after every Update of the frame, so the counts cover all SE requests made
    /// during that frame's updates.
    /// </summary>
    void LateUpdate()
    {
		// 毎フレームSE情報をクリア
        oneFrameSE.Clear();
    }

// ==================== Utilize

    private AudioClip getBGMClip( string bgmName )
    {
        // Looks only in the cache and never loads. An unloaded name is logged and returns null.
        if ( !BGMCasheDic.ContainsKey(bgmName) ) {
            Debug.LogError("getBGMClip : not find BGMName [ "+bgmName+" ]");
            return null;
        }
        return BGMCasheDic[bgmName];
    }

	private AudioClip getSEClip( string seName )
    {
        if ( !SECasheDic.ContainsKey(seName) ) {
            Debug.LogError("getSEClip : not find SEName [ "+seName+" ]");
            return null;
        }
        return SECasheDic[seName];
    }

// ==================== バックグランドミュージック

    public bool isBGMOn() { return BGMOn; }
    public bool isSEOn() { return SEOn; }

    public void setBGMOnOff( bool on )
    {
        // A repeated call with the same value does nothing, so turning BGM on twice does not
        // replay it twice.
        if (BGMOn==on) { return; }

        BGMOn = on;
        if (BGMOn) {
            replayBGM();
        } else {
            stopBGM();
        }
    }
    public void setSEOnOff( bool on )
    {
        if (SEOn==on) { return; }

        SEOn = on;
        // Turning SE back on does not restart the effects that were stopped; it only lets later
        // calls be heard.
        if (!SEOn) {
            stopAllSE();
        }
    }




    //	次回再生用にworkMemoryに載せる

	public AudioClip preLoadBGMFile(string filePath)
    {
		// A cache hit returns without calling Resources.Load again.
		if (BGMCasheDic.ContainsKey(filePath)) {
			return BGMCasheDic[filePath];
		}
		
		
		// 存在チェック
        AudioClip clip = Resources.Load<AudioClip>(filePath);
        if (clip != null) {
            BGMCasheDic[filePath] = clip;
            return clip;
        } else {
            Debug.LogError("AudioManager preLoadBGM Error : audio file not exist ["+filePath+"]  ( resource load is no attach 'extension' .wav .png etc..)");
            return null;
        }
    }

	public AudioClip preLoadBGM(BGM_TAG bgmTag)
    {
		string filePath = audioTag.getBGMFilePath(bgmTag);
		// "None" is the sentinel returned for a tag with no file, so nothing is loaded.
		if (filePath == "None") {
			return null;
        }
		return preLoadBGMFile(filePath);
	}


	public void unloadBGM(BGM_TAG bgmTag)
	{
		string filePath = audioTag.getBGMFilePath(bgmTag);
		if (filePath == "None") {
			return ;
        }
		unloadBGMFile(filePath);
	}

	private void unloadBGMFile(string filePath)
	{
		if (!BGMCasheDic.ContainsKey(filePath))
		{
			return;
		}
		AudioClip clip; 
		clip = BGMCasheDic[filePath];
		// The entry is removed before UnloadAsset, so the next preload of this path loads the clip
		// from Resources again.
		BGMCasheDic.Remove(filePath);
		
		Resources.UnloadAsset( clip );
		
		Debug.Log("Unload " + filePath );
	}

	
	/// <summary>
	/// BGM 操作（鳴らす系）
	/// </summary>

	// バックグランドミュージックを鳴らす
    public void playBGM( BGM_TAG bgmTag )
    {
        float volume = audioTag.getBGMVolume(bgmTag);
        // A negative tag volume means skip. It is checked before loading, so a skipped tag never
        // loads its clip.
        if (volume<0) { return; }

        AudioClip audioClip = preLoadBGM(bgmTag);
        if(audioClip == null) { return; }

        // The clip is handed to the source even when BGM is off and is then stopped, so a later
        // setBGMOnOff(true) can replay it.
        BGMSource.play( audioClip, MasterBGMVolume*volume );

        if (!BGMOn) {
            BGMSource.stop();
        }

        bgmVolume = volume;
    }

    // バックグランドミュージックを再開する( Playerから呼んだら再生 )
    public void replayBGM( )
    {
        if (!BGMOn) { return; }
        BGMSource.replay();
    }

    // バックグランドミュージックを止める
    public void stopBGM()
    {
        BGMSource.stop();
    }
	
	// バックグランドミュージックを一時止める(pauseしてたらplayしない）
	public void pauseBGM( )
	{
        if (!BGMOn) { return; }
        BGMSource.pause();
	}
	
	// バックグランドミュージックを再開する( pauseから再生 )
	public void resumeBGM( )
	{
        if (!BGMOn) { return; }
        BGMSource.resume();
	}

    // バックグランドミュージックを　フェードインさせる
    public void fadeInBGM( BGM_TAG bgmTag, float fadeTime)
    {
        AudioClip audioClip = preLoadBGM(bgmTag);
        if(audioClip == null) { return; }

        float volume = audioTag.getBGMVolume(bgmTag);
        if (volume<0) { return; }

        BGMSource.fadeIn( audioClip, fadeTime, MasterBGMVolume*volume );

        if (!BGMOn) {
            BGMSource.stop();
        }

        bgmVolume = volume;
    }

    // BGMを フェードアウトさせる
    public void fadeOutBGM( float fadeTime)
    {
        BGMSource.fadeOut( fadeTime );
    }

    // BGMを フェードアウトさせた後、クロスフェードインして、次のBGMを流す
    public void fadeSwitchBGM( BGM_TAG bgmTag, float fadeTime)
    {
        AudioClip audioClip = preLoadBGM(bgmTag);  
        if(audioClip == null) { return; }

        float volume = audioTag.getBGMVolume(bgmTag);
        if (volume<0) { return; }

        // A request for the clip that is already playing returns early, so repeated calls with the
        // same tag do not restart the music.
        if (BGMSource.isPlaying && BGMSource.clip == audioClip) {
            return;
        }
        StartCoroutine( fadeSwitch( audioClip, fadeTime, volume ) );

        // Set at once, while the coroutine keeps fading over the following frames.
        bgmVolume = volume;
    }
    private IEnumerator fadeSwitch( AudioClip clip, float fadeTime, float volume )
    {
        // fadeSwitchBGM rejects only negative volumes, so a zero volume reaches this check and
        // leaves the current BGM untouched.
        if (volume<=0) { yield break; }

        BGMSource.fadeOut(fadeTime);
        // Waits one frame at a time until the fade-out ends, so the whole switch takes the
        // fade-out time plus the fade-in, both given fadeTime.
        while ( BGMSource.isFadingOut) {
            yield return 0;
        }
        BGMSource.fadeIn( clip, fadeTime, MasterBGMVolume*volume );

        if (!BGMOn) {
            BGMSource.stop();
        }
    }


    // ミュートや、ボスBGM呼び出しなどに使用
    public void setBGMVolume( float vol )
    {
        // Writes the source volume directly. For example, master 0.8, bgmVolume 0.5 and vol 0.5
        // give 0.2.
        BGMSource.source.volume = MasterBGMVolume*bgmVolume*vol;
    }
    public void resetBGMVolume()
    {
        BGMSource.source.volume = MasterBGMVolume*bgmVolume;
    }

    public void changeBGMSpeed(float pitch)
    {
        BGMSource.source.pitch = pitch;
    }
    public void resetBGMSpeed()
    {
        BGMSource.source.pitch = 1.0f;
    }

// ==================== SE
	
	// SE 用
	private AudioClip preLoadSEFile(string filePath)
    {
		if (SECasheDic.ContainsKey(filePath)) {
			return SECasheDic[filePath];
		}

        // 存在チェック
        AudioClip clip = Resources.Load<AudioClip>(filePath);
        if (clip != null) {
            SECasheDic[filePath] = clip;
            return clip;
        } else {
            Debug.LogError("AudioManager preLoadSE Error : audio file not exist ["+filePath+"]  ( resource load is no attach 'extension' .wav .png etc..)");
            return null;
        }
    }

	public AudioClip preLoadSE(SE_TAG seTag)
    {
		string filePath = audioTag.getSEFilePath(seTag);
		if (filePath == "None") {
			return null;
        }
		return preLoadSEFile(filePath);
	}

    // SEを指定したBufferで鳴らす
    private void playOneSE( int seNum, string seName, float volume )
    {
        if (volume<0f) {
            return;
        }

		AudioClip audioClip = preLoadSEFile(seName);
        if(audioClip == null) { return; }
        
	    // The final volume is the master SE volume times the volume already attenuated by
	    // playSEFile.
	    SESources[seNum].play( audioClip, MasterSEVolume*volume );

        if (!SEOn) {
            SESources[seNum].stop();
        }
    }

	// SEを指定したBufferで止める
    private void stopSE( int seNum )
    {
        SESources[seNum].stop();
    }

	// SEを指定したBufferで一時休止から再開する
    private void replaySE( int seNum )
    {
        if (!SEOn) { return; }
        SESources[seNum].replay();
    }
	
	// SEを指定したBufferで一時止める(pauseしてたらplayしない）
	private void pauseSE( int seNum )
	{
        if (!SEOn) { return; }
        SESources[seNum].pause();
	}
	
	// SEを指定したBufferで再開する
	private void resumeSE( int seNum )
	{
        if (!SEOn) { return; }
        SESources[seNum].resume();
	}

    // SEを指定したBufferで フェードアウトさせる
    private void fadeOutSE( int seNum, float time )
    {
        if (!SEOn) { return; }
        SESources[seNum].fadeOut( time );
    }

    // SE tag指定で鳴らす
    public void playSE( SE_TAG seTag )
    {
		string seName = audioTag.getSEFilePath(seTag);
		// 指定がなければ鳴らさない
		if (seName=="None") {
			return ;
		}
        float volume = audioTag.getSEVolume(seTag);
        
        playSEFile( seName, volume );
    }


    // SEを鳴らす(自動で空いてるBufferをチョイス)
	// 同じSEの同時発生数は制限する
   private void playSEFile( string seName, float volume )
    {
        // The first request in a frame plays at full tag volume, and each repeat is scaled by a
        // further power of volume. With volume 0.5, the third request (seCount 2) plays at 0.5 ×
        // 0.25 = 0.125. Once the count reaches playingSameSENum, 5 by default, further requests in
        // that frame are dropped. A volume of 1.0 is never attenuated.
        if (oneFrameSE.ContainsKey(seName)) {
            int seCount = oneFrameSE[seName];
            if (seCount>=playingSameSENum) {        // 同一SE発音フレーム数
                return;
            }
            volume = volume * Mathf.Pow(volume, seCount);
            oneFrameSE[seName] = ++seCount;
        } else {
            oneFrameSE[seName] = 1;
        }

        // Picks the first buffer that is idle, not paused and not fading. When every buffer is
        // busy, the sound is dropped without a message, but the frame count has still been raised.
        for (int i=0; i<SESources.Length; i++) {
            if ( !SESources[i].isPlaying && !SESources[i].isPausing
                 && !SESources[i].isFadingIn && !SESources[i].isFadingOut) { //空いてる
                playOneSE( i, seName, volume );
                break;
            }
        }

        // pauseしているBufferは再開する
        for (int i=0; i<SESources.Length; i++) {
            if ( SESources[i].isPausing ) {
                resumeSE(i);
            }
        }
    }

	// 全部のSEのBufferをとめる
   public void stopAllSE()
    {
        // Unlike pause, resume and fade, stopping is not guarded by SEOn, so setSEOnOff(false) can
        // silence the pool.
        for (int i=0; i<SESources.Length; i++) {
            stopSE(i);
        }
    }

    // フェードアウトして消す
    public void fadeOutAllSE(float fadeTime)
    {
        for (int i=0; i<SESources.Length; i++) {
            fadeOutSE( i, fadeTime );
        }
    }

	// SEを 一時停止させる。括弧をはずすとき用
	public void pauseAllSE()
	{
        for (int i=0; i<SESources.Length; i++) {
            pauseSE(i);
        }
	}
	
	// SEを 再開させる。括弧をはずすとき用
	public void resumeAllSE()
	{
        for (int i=0; i<SESources.Length; i++) {
            resumeSE(i);
        }
	}
}
