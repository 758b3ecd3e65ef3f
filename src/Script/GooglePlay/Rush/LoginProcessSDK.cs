/*
 * Holds string identifiers as compile-time constants in two static classes. Achievement's members
 * are named for numbered achievement tiers plus one leaderboard entry, and AchievementIOS's
 * members are named testachievement1 to 5. Neither class has methods or state. C# copies each
 * const value into every place that reads it at compile time, so a changed value reaches another
 * assembly only after that assembly is rebuilt.
 */
using UnityEngine;

namespace Script.GooglePlay.Rush
{
    /// <summary>
    /// Members are not ordered by series or tier: tiers of one series are spread across the class,
    /// so find a constant by searching its name rather than by position. Every value here starts
    /// with the same leading characters and differs only in its last few, so a slip in the tail of
    /// a value still looks like a well-formed identifier.
    /// </summary>
    public static class Achievement
        {
            /// <summary>
            /// Tiers 4 and 5 of worst_fighter come first; tiers 1 to 3 of this series are declared
            /// at the end of the class.
            /// </summary>
            public const string achievement_worst_fighter_4 = "CgkIkbXV3LsbEAIQRA";
            public const string achievement_worst_fighter_5 = "CgkIkbXV3LsbEAIQRQ";
            /// <summary>
            /// account_level tiers 10 to 16 are here. Tiers 7 to 9 and 1 to 6 are declared further
            /// down, in two separate runs.
            /// </summary>
            public const string achievement_account_level_10 = "CgkIkbXV3LsbEAIQCw";
            public const string achievement_account_level_11 = "CgkIkbXV3LsbEAIQDA";
            public const string achievement_account_level_12 = "CgkIkbXV3LsbEAIQDQ";
            public const string achievement_account_level_13 = "CgkIkbXV3LsbEAIQDg";
            public const string achievement_account_level_14 = "CgkIkbXV3LsbEAIQDw";
            public const string achievement_account_level_15 = "CgkIkbXV3LsbEAIQEA";
            public const string achievement_account_level_16 = "CgkIkbXV3LsbEAIQEQ";
            /// <summary>
            /// spirit_affinity 4 and 5 are here; 2 and 3 follow the best_fighter and
            /// lord_of_the_tower run, and 1 comes right after account_level_9.
            /// </summary>
            public const string achievement_spirit_affinity_4 = "CgkIkbXV3LsbEAIQfA";
            public const string achievement_spirit_affinity_5 = "CgkIkbXV3LsbEAIQfQ";
            /// <summary>
            /// normal_adventure_expert 10 and 11 are here. Tiers 1 to 9 follow after
            /// hero_adventure_master_9 and lord_of_the_tower_11, and 12 sits just before
            /// genius_of_exploration_3.
            /// </summary>
            public const string achievement_normal_adventure_expert_10 = "CgkIkbXV3LsbEAIQGw";
            public const string achievement_normal_adventure_expert_11 = "CgkIkbXV3LsbEAIQHA";
            /// <summary>
            /// hero_adventure_master 1 to 9 run in order here; 10 to 12 are declared near the end,
            /// just before the leaderboard constant.
            /// </summary>
            public const string achievement_hero_adventure_master_1 = "CgkIkbXV3LsbEAIQHg";
            public const string achievement_hero_adventure_master_2 = "CgkIkbXV3LsbEAIQHw";
            public const string achievement_hero_adventure_master_3 = "CgkIkbXV3LsbEAIQIA";
            public const string achievement_hero_adventure_master_4 = "CgkIkbXV3LsbEAIQIQ";
            public const string achievement_hero_adventure_master_5 = "CgkIkbXV3LsbEAIQIg";
            public const string achievement_hero_adventure_master_6 = "CgkIkbXV3LsbEAIQIw";
            public const string achievement_hero_adventure_master_7 = "CgkIkbXV3LsbEAIQJA";
            public const string achievement_hero_adventure_master_8 = "CgkIkbXV3LsbEAIQJQ";
            public const string achievement_hero_adventure_master_9 = "CgkIkbXV3LsbEAIQJg";
            /// <summary>
            /// lord_of_the_tower is the most scattered series, in four places. Tier 11 stands alone
            /// here, 10 and 12 to 15 follow the best_fighter run, 1 to 3 and 7 to 9 follow
            /// shopping_addict, and 4 to 6 come after become_a_millionaire.
            /// </summary>
            public const string achievement_lord_of_the_tower_11 = "CgkIkbXV3LsbEAIQaQ";
            public const string achievement_normal_adventure_expert_1 = "CgkIkbXV3LsbEAIQEg";
            public const string achievement_normal_adventure_expert_2 = "CgkIkbXV3LsbEAIQEw";
            public const string achievement_normal_adventure_expert_3 = "CgkIkbXV3LsbEAIQFA";
            public const string achievement_normal_adventure_expert_4 = "CgkIkbXV3LsbEAIQFQ";
            public const string achievement_normal_adventure_expert_5 = "CgkIkbXV3LsbEAIQFg";
            public const string achievement_normal_adventure_expert_6 = "CgkIkbXV3LsbEAIQFw";
            public const string achievement_normal_adventure_expert_7 = "CgkIkbXV3LsbEAIQGA";
            public const string achievement_normal_adventure_expert_8 = "CgkIkbXV3LsbEAIQGQ";
            public const string achievement_normal_adventure_expert_9 = "CgkIkbXV3LsbEAIQGg";
            /// <summary>
            /// hero_adventure_ruler 2 to 5 are here; tier 1 is declared after
            /// standard_of_strength_5.
            /// </summary>
            public const string achievement_hero_adventure_ruler_2 = "CgkIkbXV3LsbEAIQOA";
            public const string achievement_hero_adventure_ruler_3 = "CgkIkbXV3LsbEAIQOQ";
            public const string achievement_hero_adventure_ruler_4 = "CgkIkbXV3LsbEAIQOg";
            public const string achievement_hero_adventure_ruler_5 = "CgkIkbXV3LsbEAIQOw";
            /// <summary>
            /// genius_of_exploration 4 and 5 are here. Tier 3 comes after
            /// normal_adventure_expert_12, and 1 and 2 come near the end, after
            /// lord_of_the_tower_6.
            /// </summary>
            public const string achievement_genius_of_exploration_4 = "CgkIkbXV3LsbEAIQXQ";
            public const string achievement_genius_of_exploration_5 = "CgkIkbXV3LsbEAIQXg";
            /// <summary>
            /// relative_difference keeps all five tiers in one run but lists 2 to 5 before 1.
            /// </summary>
            public const string achievement_relative_difference_2 = "CgkIkbXV3LsbEAIQhAE";
            public const string achievement_relative_difference_3 = "CgkIkbXV3LsbEAIQhQE";
            public const string achievement_relative_difference_4 = "CgkIkbXV3LsbEAIQhgE";
            public const string achievement_relative_difference_5 = "CgkIkbXV3LsbEAIQhwE";
            public const string achievement_relative_difference_1 = "CgkIkbXV3LsbEAIQgwE";
            /// <summary>
            /// standard_of_strength, training_king, best_fighter, normal_adventure_conqueror,
            /// god_of_exploration, shopping_addict, character_possession and become_a_millionaire
            /// each sit in one unbroken run in tier order.
            /// </summary>
            public const string achievement_standard_of_strength_1 = "CgkIkbXV3LsbEAIQfg";
            public const string achievement_standard_of_strength_2 = "CgkIkbXV3LsbEAIQfw";
            public const string achievement_standard_of_strength_3 = "CgkIkbXV3LsbEAIQgAE";
            public const string achievement_standard_of_strength_4 = "CgkIkbXV3LsbEAIQgQE";
            public const string achievement_standard_of_strength_5 = "CgkIkbXV3LsbEAIQggE";
            public const string achievement_hero_adventure_ruler_1 = "CgkIkbXV3LsbEAIQNw";
            public const string achievement_training_king_1 = "CgkIkbXV3LsbEAIQSw";
            public const string achievement_training_king_2 = "CgkIkbXV3LsbEAIQTA";
            public const string achievement_training_king_3 = "CgkIkbXV3LsbEAIQTQ";
            public const string achievement_training_king_4 = "CgkIkbXV3LsbEAIQTg";
            public const string achievement_training_king_5 = "CgkIkbXV3LsbEAIQTw";
            /// <summary>
            /// token_of_friendship 5 stands alone here; 1 to 4 follow spirit_affinity_1.
            /// </summary>
            public const string achievement_token_of_friendship_5 = "CgkIkbXV3LsbEAIQcw";
            public const string achievement_best_fighter_1 = "CgkIkbXV3LsbEAIQPA";
            public const string achievement_best_fighter_2 = "CgkIkbXV3LsbEAIQPQ";
            public const string achievement_best_fighter_3 = "CgkIkbXV3LsbEAIQPg";
            public const string achievement_best_fighter_4 = "CgkIkbXV3LsbEAIQPw";
            public const string achievement_best_fighter_5 = "CgkIkbXV3LsbEAIQQA";
            public const string achievement_lord_of_the_tower_10 = "CgkIkbXV3LsbEAIQaA";
            public const string achievement_lord_of_the_tower_12 = "CgkIkbXV3LsbEAIQag";
            public const string achievement_lord_of_the_tower_13 = "CgkIkbXV3LsbEAIQaw";
            public const string achievement_lord_of_the_tower_14 = "CgkIkbXV3LsbEAIQbQ";
            public const string achievement_lord_of_the_tower_15 = "CgkIkbXV3LsbEAIQbg";
            public const string achievement_spirit_affinity_2 = "CgkIkbXV3LsbEAIQeg";
            public const string achievement_spirit_affinity_3 = "CgkIkbXV3LsbEAIQew";
            /// <summary>
            /// king_of_exploration 3 to 5 are here; 1 and 2 follow genius_of_exploration_3.
            /// </summary>
            public const string achievement_king_of_exploration_3 = "CgkIkbXV3LsbEAIQVw";
            public const string achievement_king_of_exploration_4 = "CgkIkbXV3LsbEAIQWA";
            public const string achievement_king_of_exploration_5 = "CgkIkbXV3LsbEAIQWQ";
            /// <summary>
            /// one_on_one_warrior 2 to 5 are here; tier 1 comes right after the leaderboard
            /// constant.
            /// </summary>
            public const string achievement_one_on_one_warrior_2 = "CgkIkbXV3LsbEAIQiQE";
            public const string achievement_one_on_one_warrior_3 = "CgkIkbXV3LsbEAIQigE";
            public const string achievement_one_on_one_warrior_4 = "CgkIkbXV3LsbEAIQiwE";
            public const string achievement_one_on_one_warrior_5 = "CgkIkbXV3LsbEAIQjAE";
            public const string achievement_normal_adventure_conqueror_1 = "CgkIkbXV3LsbEAIQMg";
            public const string achievement_normal_adventure_conqueror_2 = "CgkIkbXV3LsbEAIQMw";
            public const string achievement_normal_adventure_conqueror_3 = "CgkIkbXV3LsbEAIQNA";
            public const string achievement_normal_adventure_conqueror_4 = "CgkIkbXV3LsbEAIQNQ";
            public const string achievement_normal_adventure_conqueror_5 = "CgkIkbXV3LsbEAIQNg";
            public const string achievement_god_of_exploration_1 = "CgkIkbXV3LsbEAIQUA";
            public const string achievement_god_of_exploration_2 = "CgkIkbXV3LsbEAIQUQ";
            public const string achievement_god_of_exploration_3 = "CgkIkbXV3LsbEAIQUg";
            public const string achievement_god_of_exploration_4 = "CgkIkbXV3LsbEAIQUw";
            public const string achievement_god_of_exploration_5 = "CgkIkbXV3LsbEAIQVA";
            public const string achievement_shopping_addict_1 = "CgkIkbXV3LsbEAIQdA";
            public const string achievement_shopping_addict_2 = "CgkIkbXV3LsbEAIQdQ";
            public const string achievement_shopping_addict_3 = "CgkIkbXV3LsbEAIQdg";
            public const string achievement_shopping_addict_4 = "CgkIkbXV3LsbEAIQdw";
            public const string achievement_shopping_addict_5 = "CgkIkbXV3LsbEAIQeA";
            public const string achievement_lord_of_the_tower_1 = "CgkIkbXV3LsbEAIQXw";
            public const string achievement_lord_of_the_tower_2 = "CgkIkbXV3LsbEAIQYA";
            public const string achievement_lord_of_the_tower_3 = "CgkIkbXV3LsbEAIQYQ";
            public const string achievement_lord_of_the_tower_7 = "CgkIkbXV3LsbEAIQZQ";
            public const string achievement_lord_of_the_tower_8 = "CgkIkbXV3LsbEAIQZg";
            public const string achievement_lord_of_the_tower_9 = "CgkIkbXV3LsbEAIQZw";
            public const string achievement_account_level_7 = "CgkIkbXV3LsbEAIQCA";
            public const string achievement_account_level_8 = "CgkIkbXV3LsbEAIQCQ";
            public const string achievement_account_level_9 = "CgkIkbXV3LsbEAIQCg";
            public const string achievement_spirit_affinity_1 = "CgkIkbXV3LsbEAIQeQ";
            public const string achievement_token_of_friendship_1 = "CgkIkbXV3LsbEAIQbw";
            public const string achievement_token_of_friendship_2 = "CgkIkbXV3LsbEAIQcA";
            public const string achievement_token_of_friendship_3 = "CgkIkbXV3LsbEAIQcQ";
            public const string achievement_token_of_friendship_4 = "CgkIkbXV3LsbEAIQcg";
            public const string achievement_character_possession_1 = "CgkIkbXV3LsbEAIQKg";
            public const string achievement_character_possession_2 = "CgkIkbXV3LsbEAIQKw";
            public const string achievement_character_possession_3 = "CgkIkbXV3LsbEAIQLA";
            public const string achievement_character_possession_4 = "CgkIkbXV3LsbEAIQLQ";
            public const string achievement_character_possession_5 = "CgkIkbXV3LsbEAIQLg";
            public const string achievement_character_possession_6 = "CgkIkbXV3LsbEAIQLw";
            public const string achievement_character_possession_7 = "CgkIkbXV3LsbEAIQMA";
            public const string achievement_character_possession_8 = "CgkIkbXV3LsbEAIQMQ";
            public const string achievement_normal_adventure_expert_12 = "CgkIkbXV3LsbEAIQHQ";
            public const string achievement_genius_of_exploration_3 = "CgkIkbXV3LsbEAIQXA";
            public const string achievement_king_of_exploration_1 = "CgkIkbXV3LsbEAIQVQ";
            public const string achievement_king_of_exploration_2 = "CgkIkbXV3LsbEAIQVg";
            public const string achievement_account_level_1 = "CgkIkbXV3LsbEAIQAg";
            public const string achievement_account_level_2 = "CgkIkbXV3LsbEAIQAw";
            public const string achievement_account_level_3 = "CgkIkbXV3LsbEAIQBA";
            public const string achievement_account_level_4 = "CgkIkbXV3LsbEAIQBQ";
            public const string achievement_account_level_5 = "CgkIkbXV3LsbEAIQBg";
            public const string achievement_account_level_6 = "CgkIkbXV3LsbEAIQBw";
            public const string achievement_hero_adventure_master_10 = "CgkIkbXV3LsbEAIQJw";
            public const string achievement_hero_adventure_master_11 = "CgkIkbXV3LsbEAIQKA";
            public const string achievement_hero_adventure_master_12 = "CgkIkbXV3LsbEAIQKQ";
            /// <summary>
            /// The only member named leaderboard_ rather than achievement_. It lives in this same
            /// class, and its value shares the leading characters common to the achievement values.
            /// </summary>
            public const string leaderboard_pvp_arena_best_point = "CgkIkbXV3LsbEAIQAQ";
            public const string achievement_one_on_one_warrior_1 = "CgkIkbXV3LsbEAIQiAE";
            public const string achievement_become_a_millionaire_1 = "CgkIkbXV3LsbEAIQRg";
            public const string achievement_become_a_millionaire_2 = "CgkIkbXV3LsbEAIQRw";
            public const string achievement_become_a_millionaire_3 = "CgkIkbXV3LsbEAIQSA";
            public const string achievement_become_a_millionaire_4 = "CgkIkbXV3LsbEAIQSQ";
            public const string achievement_become_a_millionaire_5 = "CgkIkbXV3LsbEAIQSg";
            public const string achievement_lord_of_the_tower_4 = "CgkIkbXV3LsbEAIQYg";
            public const string achievement_lord_of_the_tower_5 = "CgkIkbXV3LsbEAIQYw";
            public const string achievement_lord_of_the_tower_6 = "CgkIkbXV3LsbEAIQZA";
            public const string achievement_genius_of_exploration_1 = "CgkIkbXV3LsbEAIQWg";
            public const string achievement_genius_of_exploration_2 = "CgkIkbXV3LsbEAIQWw";
            public const string achievement_worst_fighter_1 = "CgkIkbXV3LsbEAIQQQ";
            public const string achievement_worst_fighter_2 = "CgkIkbXV3LsbEAIQQg";
            public const string achievement_worst_fighter_3 = "CgkIkbXV3LsbEAIQQw";
        }
    /// <summary>
    /// Holds only five constants, testachievement1 to 5, declared with 5 first. No member name here
    /// matches one in Achievement, so a name taken from that class does not compile against this
    /// one. Its values share a leading part of their own, different from the one in Achievement.
    /// </summary>
    public static class AchievementIOS
    {

        public const string achievement_testachievement5 = "CgkItobtruEQEAIQBQ";
        public const string achievement_testachievement1 = "CgkItobtruEQEAIQAQ";
        public const string achievement_testachievement2 = "CgkItobtruEQEAIQAg";
        public const string achievement_testachievement3 = "CgkItobtruEQEAIQAw";
        public const string achievement_testachievement4 = "CgkItobtruEQEAIQBA";
    }
}
