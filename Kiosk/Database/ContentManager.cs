using System;
using System.Collections.Generic;
using Garvifen.BusinessObjects.Ad;
using Garvifen.BusinessObjects.Bigmir;
using Garvifen.BusinessObjects.PlayList;
using Garvifen.BusinessObjects.Survey;
using Garvifen.BusinessObjects.UiResources;
using Garvifen.BusinessObjects.СustomerRatings;
using Garvifen.Common.BusinessObjects;
using Interfaces.DB;

namespace Kiosk.Database
{
    /// <summary>
    /// What the screens show besides services: the advertisement play list, ads, UI resource
    /// overrides, the survey and the terminal evaluation settings.
    /// </summary>
    internal class ContentManager : IDBAdvertisementManager, IDbAdManager, IDBUiResourcesManager, IDBSurveyManager, IDBTerminalEvaluations
    {
        #region IDBAdvertisementManager

        public int PlayListFilesCount => throw new NotSupportedException();

        public List<PlayListItem> PlayListFiles => throw new NotSupportedException();

        public void UpdatePlayList(List<PlayListItem> playList)
        {
            Sql.ReplaceAll("play_list", playList, "INSERT OR REPLACE INTO play_list (play_list_id, sort_order, data) VALUES (@id, @order, @data)",
                           item => new (string, object)[] { ("@id", item.PlayListId), ("@order", item.SortOrder), ("@data", Sql.ToJson(item)) });
        }

        public List<string> News => throw new NotSupportedException();
        public List<BigmirWeather> BigmirWeather => throw new NotSupportedException();
        public List<BigmirCurrencyRate> CurrencyRates => throw new NotSupportedException();
        public void UpdateNews(IList<BigmirNews> news) => throw new NotSupportedException();
        public void UpdateBigmirWeather(List<BigmirWeather> weathers) => throw new NotSupportedException();
        public void UpdateCurrencyRates(List<BigmirCurrencyRate> rates) => throw new NotSupportedException();

        #endregion

        #region IDbAdManager

        public event EventHandler UpdatedAds;

        public List<TerminalAd> Ads => throw new NotSupportedException();

        /// <summary>
        /// Adds the given ads or replaces those with the same id; the others stay.
        /// </summary>
        public void UpdateAds(IList<TerminalAd> banners)
        {
            Sql.InTransaction(connection =>
            {
                foreach (var ad in banners)
                    Sql.Execute(connection, "INSERT OR REPLACE INTO terminal_ads (ad_id, is_active, data) VALUES (@id, @active, @data)",
                                ("@id", ad.AdId), ("@active", ad.IsActive ? 1 : 0), ("@data", Sql.ToJson(ad)));
            });
            UpdatedAds?.Invoke(this, EventArgs.Empty);
        }

        public void DeactivateAllAds() => Sql.Execute("UPDATE terminal_ads SET is_active = 0");

        public void DecrementDisplayAmountOfAd(int adId) => throw new NotSupportedException();

        #endregion

        #region IDBUiResourcesManager

        public IEnumerable<UiResource> GetOverrideResources() => throw new NotSupportedException();

        public void UpdateOverrideResources(IEnumerable<UiResource> overrideResources)
        {
            Sql.ReplaceAll("ui_resources", overrideResources, "INSERT OR REPLACE INTO ui_resources (ui_resource_id, multimedia_id, data) VALUES (@id, @media, @data)",
                           resource => new (string, object)[] { ("@id", resource.Id), ("@media", resource.Multimedia?.MultimediaId ?? resource.MultimediaId), ("@data", Sql.ToJson(resource)) });
        }

        public void ClearOverrideResources() => Sql.Execute("DELETE FROM ui_resources");

        #endregion

        #region IDBSurveyManager

        public int SurveyQuestionCount => throw new NotSupportedException();

        public SurveyQuestion GetSurveyQuestion(int questionID) => throw new NotSupportedException();

        public int ClearSurveyQuestions() => Sql.Execute("DELETE FROM survey_questions");

        /// <summary>
        /// Deletes the profiles and their links to questions; returns the number of profiles.
        /// </summary>
        public int ClearSurveyProfiles()
        {
            var deleted = 0;
            Sql.InTransaction(connection =>
            {
                Sql.Execute(connection, "DELETE FROM survey_profile_questions");
                deleted = Sql.Execute(connection, "DELETE FROM survey_profiles");
            });
            return deleted;
        }

        /// <summary>
        /// Replaces the stored survey (profiles, questions and their links) with the given one.
        /// </summary>
        public void UpdateSurveyProfile(IEnumerable<SurveyProfiles> surveyProfilequestions, IEnumerable<SurveyQuestion> questions,
            IEnumerable<SurveyProfileQuestion> surveyProfileQuestions)
        {
            Sql.InTransaction(connection =>
            {
                Sql.Execute(connection, "DELETE FROM survey_profile_questions; DELETE FROM survey_profiles; DELETE FROM survey_questions");
                foreach (var profile in surveyProfilequestions)
                    Sql.Execute(connection, "INSERT OR REPLACE INTO survey_profiles (survey_profile_id, user_group_profile_id, data) VALUES (@id, @group, @data)",
                                ("@id", profile.SurveyProfileId), ("@group", profile.UserGroupProfileId), ("@data", Sql.ToJson(profile)));
                foreach (var question in questions)
                    Sql.Execute(connection, "INSERT OR REPLACE INTO survey_questions (question_id, data) VALUES (@id, @data)",
                                ("@id", question.QuestionId), ("@data", Sql.ToJson(question)));
                foreach (var link in surveyProfileQuestions)
                    Sql.Execute(connection, "INSERT INTO survey_profile_questions (survey_profile_id, survey_question_id) VALUES (@profile, @question)",
                                ("@profile", link.SurveyProfileId), ("@question", link.SurveyQuestionId));
            });
        }

        public IEnumerable<SurveyQuestion> GetSurveyQuestions(int? userGroupProfileId) => throw new NotSupportedException();
        public SurveyQuestion GetAnswersForSurveyQuestion(SurveyQuestion question) => throw new NotSupportedException();
        public List<SurveyVoteData> SurveyVotes => throw new NotSupportedException();
        public int GetQuestionNumber(string guid) => throw new NotSupportedException();
        public void MarkSurveyVotesAsSend(List<SurveyVoteData> surveyVoteDatas) => throw new NotSupportedException();
        public SurveyQuestion RandomSurveyQuestion(string surveyGuid, int? userGroupProfileId) => throw new NotSupportedException();
        public int GetQuestionsCount(int? userGroup) => throw new NotSupportedException();
        public void SaveSurveyVote(SurveyVoteData answer) => throw new NotSupportedException();
        public int RemoveSurveyVotes(DateTime last) => throw new NotSupportedException();

        #endregion

        #region IDBTerminalEvaluations

        /// <summary>
        /// The stored configurations with their client counters (the counters start again at 0 on
        /// each update).
        /// </summary>
        public List<TerminalEvaluationConfig> GetCofigs()
        {
            return Sql.Query("SELECT client_interval_counter, start_time, data FROM terminal_evaluation_configs ORDER BY rowid", r =>
            {
                var config = Sql.FromJson<EvaluationConfig>(r, "data");
                return new TerminalEvaluationConfig
                {
                    RatingType = config.RatingType,
                    RatingSubType = config.RatingSubType,
                    IntervalBetweenClients = config.IntervalBetweenClients,
                    IntervalByDays = config.IntervalByDays,
                    IsEnabled = config.IsEnabled,
                    ConfigData = config.ConfigData,
                    CientIntervalCounter = Convert.ToInt32(r["client_interval_counter"]),
                    StartTime = Sql.Date(r, "start_time").Value
                };
            });
        }

        public void UpdateEvaluationConfig(List<EvaluationConfig> configs)
        {
            Sql.ReplaceAll("terminal_evaluation_configs", configs, "INSERT INTO terminal_evaluation_configs (rating_type, rating_sub_type, start_time, data) VALUES (@type, @subType, @start, @data)",
                           config => new (string, object)[] { ("@type", config.RatingType), ("@subType", config.RatingSubType), ("@start", DateTime.Now), ("@data", Sql.ToJson(config)) });
        }

        public void UpdateEvaluationConfig(EvaluationConfig config) => throw new NotSupportedException();
        public void UpdateTerminalEvaluationCounter(TerminalEvaluationConfig evaluationConfig) => throw new NotSupportedException();
        public void ResetTerminalEvaluationCounter(TerminalEvaluationConfig evaluationConfig) => throw new NotSupportedException();
        public void AddRating(int ratingType, string data, string clientData) => throw new NotSupportedException();
        public List<TerminalEvaluation> GetRatingToSent() => throw new NotSupportedException();
        public void MarkRatingAsSent(IEnumerable<int> ratingIds) => throw new NotSupportedException();
        public void DeleteRating(DateTime dateTime) => throw new NotSupportedException();

        #endregion
    }
}
