/*
 * Runs the stage editor. OnEnable reads a draft stage string from PlayerPrefs; with no draft it
 * shows the grid-size picker, and otherwise it rebuilds the editor from the draft. Set builds
 * either an empty Stage sized from the picker's Col and Row or the deserialized draft, prepares
 * the base class in Create mode and replays the draft's vertices through CreateMap. The vertex
 * overrides copy each base-class edit into the stage field, which Save serializes and Publish
 * sends to the server. Publish runs the register dialogs as a chain of callbacks: confirm, send,
 * then success or failure.
 */
using System;
using UnityEngine;

public class StageCreateManager : StageBace
{
    public const string SaveKey = "CreateStageManager.SaveKey";
    public const int MinLineCount = 3;
    
    [SerializeField]
    StageCreateSelectGrid grid;
    
    [SerializeField]
    StageCreateCreateUI ui;
    
    [SerializeField]
    StageCreateRegister register;
    
    [SerializeField]
    SocialManager social;
    
    [SerializeField]
    SimpleDialog2 save;
    
    [SerializeField]
    SimpleDialog2 saveCheck;
    
    [SerializeField]
    SimpleDialog2 deleteCheck;
    
    Stage stage;
    
    string source = string.Empty;
    
    public override Scene Scene { get { return global::Scene.StageCreate; } }
    
    /// <summary>
    /// True when no draft is stored, which includes a draft cleared by Delete.
    /// </summary>
    bool New { get { return string.IsNullOrEmpty(source); } }
    
    void OnEnable()
    {
        source = PlayerPrefs.GetString(SaveKey, string.Empty);
        
        if (New)
        {
            if (grid != null) grid.Play();
        }
        else
        {
            Set(false);
        }
    }
    
    void Set(bool @new)
    {
        if (ui != null) ui.Play(@new);
        
        // stage stays null while the base class is prepared and the vertices are replayed, so any
        // vertex override reached in that time changes only the base class; target already holds
        // those vertices.
        stage = null;
        
        Stage target = null;
        
        if (@new || string.IsNullOrEmpty(source))
        {
            // grid must be assigned here. Col and Row fall back to 3 when its radios are missing.
            target = new Stage(false, grid.Col, grid.Row);
            
            this.Set(Mode.Create, 0, target.Size.x, target.Size.y);
        }
        else
        {
            target = StageData.Deserialize(0, source);
            
            // A draft that does not deserialize is handled like no draft: an empty stage of the
            // picker's size.
            if (target == null)
            {
                target = new Stage(false, grid.Col, grid.Row);
                
                this.Set(Mode.Create, 0, target.Size.x, target.Size.y);
            }
            else
            {
                this.Set(Mode.Create, 0, target.Size.x, target.Size.y);
                
                for (int i = 0, l = target.VertexCount; i < l; i++)
                {
                    var vertex = target.Vertex(i);
                    
                    CreateMap(vertex.x, vertex.y);
                }
            }
        }
        
        this.stage = target;
        
        if (social != null) social.ReplaceText(Service.UserStatus.user_name);
    }
    
    public void DecisionSquares()
    {
        Set(true);
    }
    
    /// <summary>
    /// Overwrites any stored draft without asking; SaveCheck is the path that asks first.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetString(SaveKey, StageData.Serialize(stage));
        PlayerPrefs.Save();
    }
    
    /// <summary>
    /// With no stored draft it saves at once and shows the save dialog; when a draft exists it only
    /// opens saveCheck and does not save.
    /// </summary>
    public void SaveCheck()
    {
        if (string.IsNullOrEmpty(PlayerPrefs.GetString(SaveKey, string.Empty)))
        {
            Save();
            
            if (save != null) save.Play();
        }
        else
        {
            if (saveCheck != null) saveCheck.Play();
        }
    }
    
    public void Delete()
    {
        // An empty string makes New true on the next OnEnable, so the picker shows again.
        PlayerPrefs.SetString(SaveKey, string.Empty);
        PlayerPrefs.Save();
    }
    
    public void DeleteCheck()
    {
        // Nothing to delete, so no confirmation is shown.
        if (string.IsNullOrEmpty(PlayerPrefs.GetString(SaveKey, string.Empty))) return;
        
        if (deleteCheck != null) deleteCheck.Play();
    }
    
    public void Publish()
    {
        // CreateLineCount comes from the base class. With fewer than 3 lines, the not-enough
        // dialog opens, and its OK closes that dialog and then the whole register.
        if (CreateLineCount < MinLineCount)
        {
            if (register != null) register.NotEnough(true, MinLineCount, nst => register.NotEnough(false, MinLineCount, cet => register.Close()));
        }
        else
        {
            // Set on the first confirm, so a second press before the answer sends nothing.
            bool sent = false;
            
            if (register != null) register.Check(true, cst =>
            {
                if (cst == StageCreateRegister.Type.CheckYes)
                {
                    if (sent) return;
                    
                    sent = true;
                    
                    // Sends the stage as edited so far, in the same serialized form that Save
                    // stores.
                    Service.RegisterUserStage(StageData.Serialize(stage), result =>
                    {
                        if (register == null) return;
                        
                        // The confirm dialog closes whenever an answer arrives, before the result
                        // is looked at.
                        register.Check(false);
                        
                        if (result == null) return;
                        
                        if (result.Success)
                        {
                            register.Success(true, sst =>
                            {
                                // After the success OK, the draft is cleared so the editor starts
                                // fresh next time, the achievement unlocks if the player is signed
                                // in, and the register is closed once the scene change to Produce
                                // completes.
                                Delete();
                                
                                if (Cross.GooglePlayGamesManager.IsLoggedIn) Cross.GooglePlayGamesManager.UnlockAchievement(GooglePlayGamesAchievementId.StageCreate);
                                
                                SceneManager.ChangeScene(SceneCache.CurrentDelete, () =>
                                {
                                    if (register == null) return;
                                    
                                    register.Close();
                                }, null, SceneEffect.FadeOut, SceneEffect.FadeIn, Scene.Produce);
                            });
                        }
                        else
                        {
                            register.Failure(true, fst =>
                            {
                                if (register == null) return;
                                
                                register.Failure(false, fet => register.Close());
                            });
                        }
                    });
                }
                else
                {
                    // Any answer other than CheckYes closes the confirm dialog and then the
                    // register.
                    register.Check(false, cet => register.Close());
                }
            });
        }
    }
    
    protected override void AddVertex(int x, int y)
    {
        base.AddVertex(x, y);
        
        // stage is null before Set finishes, so edits made then reach only the base class.
        if (stage == null) return;
        
        stage.AddVertex(x, y);
    }
    
    protected override void RemoveLastVertex()
    {
        base.RemoveLastVertex();
        
        if (stage == null) return;
        
        stage.RemoveLastVertex();
    }
    
    protected override void RemoveAllVertex()
    {
        base.RemoveAllVertex();
        
        if (stage == null) return;
        
        stage.RemoveAllVertex();
    }
}
