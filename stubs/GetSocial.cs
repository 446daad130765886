// Stand-in for the GetSocial SDK: posts are kept in memory per feed, and the feed and details views
// log what they would show.
using System;
using System.Collections.Generic;
using GetSocialSdk.Core;
using UnityEngine;

namespace GetSocialSdk.Core
{
    public class GetSocialAction
    {
        public string Type;

        public static Builder CreateBuilder(string type) => new Builder { type = type };

        public class Builder
        {
            internal string type;

            public GetSocialAction Build() => new GetSocialAction { Type = type };
        }
    }

    public class MediaAttachment
    {
        public string Url;

        public static MediaAttachment ImageUrl(string url) => new MediaAttachment { Url = url };

        public static MediaAttachment VideoUrl(string url) => new MediaAttachment { Url = url };
    }

    public class ActivityPostContent
    {
        public string Text, ButtonTitle;
        public GetSocialAction ButtonAction;
        public MediaAttachment Media;

        public class Builder
        {
            private ActivityPostContent content = new ActivityPostContent();

            public Builder WithText(string text)
            {
                content.Text = text;
                return this;
            }

            public Builder WithButton(string title, GetSocialAction action)
            {
                content.ButtonTitle = title;
                content.ButtonAction = action;
                return this;
            }

            public Builder WithMediaAttachment(MediaAttachment media)
            {
                content.Media = media;
                return this;
            }

            public ActivityPostContent Build() => content;
        }
    }

    public class ActivityPost
    {
        public string Id, FeedId;
        public ActivityPostContent Content;

        public override string ToString() => $"{Id} in {FeedId}: {Content.Text} {Content.Media?.Url} {Content.ButtonTitle}";
    }

    public class GetSocialError
    {
        public string Message;
    }

    public static class GetSocial
    {
        internal static List<ActivityPost> Posts = new List<ActivityPost>();

        public static void PostActivityToGlobalFeed(ActivityPostContent content, Action<ActivityPost> onSuccess, Action<GetSocialError> onError)
            => PostActivityToFeed("g-global", content, onSuccess, onError);

        public static void PostActivityToFeed(string feedId, ActivityPostContent content, Action<ActivityPost> onSuccess, Action<GetSocialError> onError)
        {
            if (content.Text == null && content.Media == null)
            {
                onError(new GetSocialError { Message = "A post needs text or media" });
                return;
            }
            var post = new ActivityPost { Id = Guid.NewGuid().ToString("N"), FeedId = feedId, Content = content };
            Posts.Add(post);
            onSuccess(post);
        }
    }
}

namespace GetSocialSdk.Ui
{
    public enum UiAction
    {
        OpenActivityDetails
    }

    public delegate void UiActionListener(UiAction action, Action pendingAction);

    public class ActivityFeedView
    {
        internal string feedId;

        public ActivityFeedView SetUiActionListener(UiActionListener listener) => this;

        public ActivityFeedView SetActionListener(Func<GetSocialAction, bool> listener) => this;

        public bool Show()
        {
            GetSocial.Posts.FindAll(post => post.FeedId == feedId).ForEach(post => Debug.Log("Feed post " + post));
            return true;
        }
    }

    public class ActivityDetailsView
    {
        internal string id;

        public bool Show()
        {
            ActivityPost post = GetSocial.Posts.Find(p => p.Id == id);
            if (post != null)
            {
                Debug.Log("Post details " + post);
            }
            return post != null;
        }
    }

    public static class GetSocialUi
    {
        public static ActivityFeedView CreateGlobalActivityFeedView() => new ActivityFeedView { feedId = "g-global" };

        public static ActivityDetailsView CreateActivityDetailsView(string id) => new ActivityDetailsView { id = id };
    }
}
