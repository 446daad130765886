/*
 * Test actions for the GetSocial SDK. One opens the global activity feed with the game's
 * listeners. One posts text with a button and a video to the global feed. One posts an image to
 * the "g-global" feed and then opens the new post. Results and errors are only logged.
 */
using GetSocialSdk.Core;
using GetSocialSdk.Ui;
using UnityEngine;
using UnityEngine.UI;

public class TestGetSocial : MonoBehaviour
{
    public void OpenGlobalFeed()
    {
        bool result =
            GetSocialUi.CreateGlobalActivityFeedView()
                .SetUiActionListener(SocialPopups.UiActionListener)
                .SetActionListener(action =>
                {
                    // Actions from the feed go to SocialActionHandler with a null second argument,
                    // and the listener returns true each time.
                    SocialActionHandler.Handle(action, null);
                    return true;
                })
                .Show();
        Debug.Log("Get Social Activities UI was shown: " + result);
    }
    
    public void PostToGlobal_Video()
    {
        var buttonTitle = "Get extra life!";
        // The post's button carries a custom action identified by "get-extra-life".
        var buttonAction = GetSocialAction.CreateBuilder("get-extra-life").Build();
        GetSocial.PostActivityToGlobalFeed(
            new ActivityPostContent.Builder()
                .WithText("Hello, this is my first post!")
                .WithButton(buttonTitle, buttonAction)
                .WithMediaAttachment(MediaAttachment.VideoUrl("https://www.youtube.com/watch?v=uBSrP7ub6VA"))
                .Build(),
            onSuccess: post => { Debug.Log("Your activity was successfully posted!"); },
            onError: error => { Debug.LogWarning("Failed to post activity, error: " + error.Message); }
        );
    }

    public void PostImageUrl()
    {
        var url = "https://media-host.example/media/Icon_5.png";
        var content = new ActivityPostContent.Builder()
            .WithText("Check check")
            .WithMediaAttachment(MediaAttachment.ImageUrl(url)).Build();
        GetSocial.PostActivityToFeed("g-global", content, 
            post => { 
                // On success, the new post's Id is used to open its details view.
                GetSocialUi.CreateActivityDetailsView(post.Id).Show();
                Debug.Log("Your activity was successfully posted!"); 
            },
            error => { Debug.LogWarning("Failed to post activity, error: " + error.Message); }
        );
    }
}
