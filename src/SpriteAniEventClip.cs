using UnityEngine;
using System.Collections;

/// <summary>
/// 스프라이트 애니메이션 동기화용 이벤트 관리-애니메이션(클립 단위)
/// </summary>
[System.Serializable]
public class    SpriteAniEventClip
{
    public string               clipName;               // 클립이름

    public int                  cntLoop;                // 루프 횟수

    public float                loopTimeSecS;           // 애니메이션 루프 구간(초)
    public float                loopTimeSecE;           //

    //---- 새 데이터 기반
    public string               linkedAniName;          // 이어서 플레이될 (다음) 애니메이션 이름 [*애니메이터에서만 사용해야함되는] 

    /// <summary>
    /// Sorting by timeSec ascending is required, because Update stops scanning at the first frame
    /// that is later than the current time.
    /// </summary>
    public SpriteAniEventFrame[]    eventFrames;        // 타임 라인의 특정 시점에서 발생하는 이벤트들을 전달하는 데이터 배열. 정렬필수.
    // 체크포인트에 tool상의 scrubber가 도달했을 때 처리해야할 이벤트가 있는지를 체크하고 이벤트가 있다면 처리하게 해야함.
    // 이벤트 체크를 원활하게 하기 위해 현재 체크해야 할 index 정보를 멤버로 저장.
    private int                 _idxEventFrame;
    private float               _prevAniStateTime;

    public float                timeEndOfSkillFadeOut = -1f;

    #region ------------ Cache.Update

    /// <summary>
    /// Rewinds the event cursor to the first frame and returns the configured loop count.
    /// </summary>
    public int      PlayStart()
    {
        //초기값 세팅
        _idxEventFrame = 0;
        _prevAniStateTime = 0;
        return cntLoop;
    }

    /// <summary>
    /// Fires every frame whose time is now at or below the animation time, advancing the cursor so
    /// none fires twice.
    /// </summary>
    public void     Update
    (
        SpriteChar                  eventListener       // SpriteChar foreground-thread
    ,       float                       currAniStateTime    // SpriteChar foreground-thread
    ,       bool                        isLoopAni           // SpriteChar foreground-thread
    ,       float                       adjDirX             // SpriteChar foreground-thread
    )
    {
        //-- 체크포인트

        if ( this.eventFrames == null ) { return; }

        int length = this.eventFrames.Length;
        if ( length == 0 )  { return; }


        //-- 남은 이벤트 있으면 작동시키고(마지막 자감한 이벤트까지 보장) 진행 프레임 초기화
        if (currAniStateTime < _prevAniStateTime)
        {
            while (_idxEventFrame < length)
            {
                AniEvent_Parse( eventListener, this.eventFrames[_idxEventFrame], adjDirX );
                _idxEventFrame++;
            }

            //-- 루프 초기화
            if ( isLoopAni ) { _idxEventFrame = 0; }
        }

        //-- 이벤트 체크(타임아웃)
        while ( _idxEventFrame < length ) // 이벤트 처리
        {
            SpriteAniEventFrame aeFrame = this.eventFrames[_idxEventFrame];
            if (aeFrame.timeSec > currAniStateTime)
            {
                break;
            }

            AniEvent_Parse( eventListener, aeFrame, adjDirX );
            _idxEventFrame++;
        }

        //-- 타이밍 시간을 계산.
        _prevAniStateTime = currAniStateTime;                           // 루핑 감안
    }

    /// <summary>
    /// Forces out all remaining frames when the cinematic is cut short, but fires only Attack
    /// commands. The clip is then marked as finished at aniLength.
    /// </summary>
    public void     UpdateAniEventOnCineBattleCryEfxForceQuitByUI
    (
        SpriteChar                  eventListener       // SpriteChar foreground-thread
    ,       float                   aniLength   
    ,       float                   adjDirX             // SpriteChar foreground-thread
    )
    {
        // 이벤트 Trigger만 처리함.

        if ( this.eventFrames == null ) { return; }

        int length = this.eventFrames.Length;
        if ( length == 0 )  { return; }

        // 강제 Trigger 이벤트. 보정못함.
        SpriteAniEventData.E_COMMAND checkCodeCmd = SpriteAniEventData.E_COMMAND.Attack;

        while ( _idxEventFrame < length )
        {
            SpriteAniEventFrame aeFrame = this.eventFrames[_idxEventFrame];

            if ( aeFrame.eventData != null )
            {
                System.Collections.IEnumerator enumerator = aeFrame.eventData.GetEnumerator();

                while ( enumerator.MoveNext() == true )
                {
                    SpriteAniEventData eventData = (SpriteAniEventData)enumerator.Current;

                    eventData.ParseWithCommandType( checkCodeCmd, eventListener, adjDirX );
                }
            }

            _idxEventFrame++;
        }

        _prevAniStateTime = aniLength;
    }

    #endregion ------------ Cache.Update

    //--------------------------------------------------------------------

    #region ------------ Edit.Update

    //--------------------------------------------------------------------

    #region ------------ AniEvent

    /// <summary>
    /// 프레임에 담긴 모든 이벤트 데이터를 처리한다.
    /// </summary>
    void                 AniEvent_Parse( SpriteChar eventListener, SpriteAniEventFrame aeFrame, float adjDirX )
    {
        if ( aeFrame.eventData == null || aeFrame.eventData.Length == 0 ) { return; }

        System.Collections.IEnumerator enumerator = aeFrame.eventData.GetEnumerator();

        while ( enumerator.MoveNext() == true )
        {
            SpriteAniEventData eventData = (SpriteAniEventData)enumerator.Current;

            eventData.Parse( eventListener, adjDirX );
        }
    }

    #endregion ------------ AniEvent

    #endregion ------------ Edit.Update
}
