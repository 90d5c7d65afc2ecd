/*
 * Keeps the edge-highlighting renderer in step with game settings. It refreshes at Start, whenever
 * settings are applied and whenever a scene loads, through handlers that Awake registers and
 * OnDestroy removes.
 */
using System.Collections.Generic;
using HighlightingSystem;
using UnityEngine;

[RequireComponent(typeof(HighlightingBase))]
public class HighlightingSystemDriver : MonoBehaviour
{
    private void Awake()
    {
        GameEvents.OnGameSettingsApplied.Add(new EventVoid.OnEvent(this.RefreshHlSettings));
        GameEvents.onLevelWasLoaded.Add(new EventData<GameScenes>.OnEvent(this.onSceneLoaded));
    }

    private void Start()
    {
        this.RefreshHlSettings();
    }

    private void OnDestroy()
    {
        GameEvents.OnGameSettingsApplied.Remove(new EventVoid.OnEvent(this.RefreshHlSettings));
        GameEvents.onLevelWasLoaded.Remove(new EventData<GameScenes>.OnEvent(this.onSceneLoaded));
    }

    private void onSceneLoaded(GameScenes scn)
    {
        this.RefreshHlSettings();
    }

    private void RefreshHlSettings()
    {
        if (this.hlRenderer != null)
        {
            this.hlRenderer.ReloadSettings();
            // The renderer is enabled only when it is supported and the edge-highlighting setting
            // is on.
            this.hlRenderer.enabled = (this.hlRenderer.IsSupported && GameSettings.EDGE_HIGHLIGHTING_PPFX);
            if (!HighLogic.LoadedSceneIsEditor)
            {
                // Outside the editor, a delayed callback toggles the renderer off and on and then
                // applies the same condition again, so it ends in the state derived from the
                // settings.
                base.StartCoroutine(CallbackUtil.DelayedCallback(1, delegate
                {
                    this.hlRenderer.enabled = false;
                    this.hlRenderer.enabled = true;
                    this.hlRenderer.enabled = (this.hlRenderer.IsSupported && GameSettings.EDGE_HIGHLIGHTING_PPFX);
                }));
            }
        }
    }

    [SerializeField]
    private HighlightingRenderer hlRenderer;
}
