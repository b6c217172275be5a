using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static lookup tables for every player-visible text and the few language-specific sprites. All
/// tables are filled once, in the static constructor. Every getter reads them through
/// activeLanguage and never throws to the caller.
/// </summary>
public static class Localizator  {

	/// <summary>
	/// Selects which inner table every getter reads. Only RU and EN have entries, so any other
	/// value makes every text and name getter return an empty string and GetSpriteValue return
	/// null. Until it is assigned it holds the enum's default value, so set it before the first UI
	/// text is drawn.
	/// </summary>
	public static Language activeLanguage;

	/// <summary>
	/// Outer key is the language and inner key is the text id. A key present in only one language
	/// yields an empty string in the other, because the getter hides the missing key.
	/// </summary>
	private static Dictionary<Language, Dictionary<string, string>> _localizedTexts;          // локализованные строчки
	/// <summary>
	/// Keyed by the numeric cat id. Entries are looked up by id, so the out-of-order ids in the
	/// initializer have no effect on lookups.
	/// </summary>
	private static Dictionary<Language, Dictionary<int, string>> _localizedCats;              // локализованные имена котиков
	/// <summary>
	/// One entry per Rarity value per language. A Rarity value added to the enum without an entry
	/// here shows as an empty label.
	/// </summary>
	private static Dictionary<Language, Dictionary<Rarity, string>> _localizedRarity;          // локализованные редкости
	/// <summary>
	/// Sprites are loaded once and held for the life of the class, in every language, not only the
	/// active one.
	/// </summary>
	private static Dictionary<Language, Dictionary<string, Sprite>> _localizedSprites;       // локализованные спрайты
	/// <summary>
	/// Ids must match those in _localizedAchivesText so that a name and its description describe
	/// the same achievement.
	/// </summary>
	private static Dictionary<Language, Dictionary<int, string>> _localizedAchiveNames;       // локализованные имена ачивок
	private static Dictionary<Language, Dictionary<int, string>> _localizedAchivesText;       // локализованные ачивки
	/// <summary>
	/// Ids here are quest kinds. Id zero carries the fallback "unknown" text in both languages.
	/// </summary>
	private static Dictionary<Language, Dictionary<int, string>> _localizedDailyQuestNames; // локализованные имена ежедневных квестов

	/// <summary>
	/// Runs once, on the first access to any Localizator member. A duplicate key in any initializer
	/// throws ArgumentException here. That surfaces as TypeInitializationException and leaves the
	/// whole class unusable for the rest of the run. This includes keys built by concatenation,
	/// such as the platform-suffixed ones: if two concatenations produce the same string, the
	/// constructor throws. Resources.Load is a Unity API, so the first access must happen on
	/// Unity's main thread. "show_ad" captures _define.freeMoneyReward as text at this moment. A
	/// later change to that value is not reflected until the domain reloads. Each share text and
	/// link is also fixed at this point.
	/// </summary>
	static Localizator ()
	{
		//----------------- ЛОКОДИЗАЦИЯ СТРОК ------------//
		_localizedTexts = new Dictionary<Language, Dictionary<string, string>>() {
			{ Language.RU, new Dictionary<string, string>() {
					{ "play", "ИГРАТЬ"}, // В меню
					{ "enemypvp", "Соперник" },
					{ "youpvp", "Ты" },
					{ "shopadtitle", "РЕКЛАМА"},
					{ "restart_game", "РЕСТАРТ"},
					{ "comics_1", "В этом городе много разных забавных котят" },
					{ "mapzenproblem", "На сервере ведутся технические работы. Приносим наши извинения за неудобства. Мы скоро всё починим! А пока можете половить котиков в нашей новой игре:"},
					{ "unlock_mathc3_text", "Доступно с 5 уровня"},
					{ "unlock_wheelfortune_text", "Доступно с 7 уровня"},
					{ "unlock_catball_text", "Доступно с 12 уровня"},
					{ "comics_2", "Тебе нужно собрать всех этих котят вместе" },
					{ "comics_3", "Я научу тебя ловить котят с помощью клубка" },
					{ "root_access", "Для игры необходимо отключить root-доступ." },
					{ "pursuitforvideo", "ДОГНАТЬ" },
					{ "ad", "ОТКЛЮЧЕНИЕ РЕКЛАМЫ" }, // Условие: Sku "prod_ad"
					{ "restore", "ВОССТАНОВИТЬ ПОКУПКИ" },
					{ "community", "СООБЩЕСТВО" },
					{ "buy_ad", "ВЫ ХОТИТЕ ОТКЛЮЧИТЬ РЕКЛАМУ" },// покупка Sku "prod_ad"
					{ "more_games", "БОЛЬШЕ ИГР" }, // Окно магазина
					{"no_stars", "Недостаточно звезд"}, // в меню выбора уровней
					{"no_level", "Этот уровень недоступен, хотите открыть его?"}, // в меню выбора уровней
					{"go", "Вперед!"}, // Кнопка в окне выбора уровня
					{"no_inet", "ПРОВЕРЬТЕ СВОЕ ИНТЕРНЕТ-СОЕДИНЕНИЕ"},
					{ "reward", "НАГРАДА"}, // окно - деталь mission
					{ "get_reward", "ПОЛУЧИТЬ НАГРАДУ" },// Кнопка получить награду
					{"loading", "ИЩЕМ КОТИКОВ"},// При загрузке карты
					{"catch_cat", "ПОЙМАН"}, //победное окно
					{"lost_cat", "КОТИК УДРАЛ"}, //проигрышное окно
					{"congrat_header", "ПОЗДРАВЛЯЕМ"}, //победное окно
					{"level_up_prefix", "ДОСТИГНУТ"}, //победное окно
					{"level", "УРОВЕНЬ"}, //победное окно
					{"fail_window_header", "УПС!"}, //проигышное окно
					{"prize_window_header", "УРА!"}, //окно призов
					{"single_wool_ball", "ОБЫЧНЫЙ КЛУБОК"},//кнопка магазина
					{"many_wool_balls","ОБЫЧНЫЕ КЛУБКИ"},//кнопка магазина
					{"one_ball","ОБЫЧНЫЙ КЛУБОК"},//подробнее
					{"ten_ball","10 ОБЫЧНЫХ КЛУБКОВ"},//подробнее
					{"fifty_ball","50 ОБЫЧНЫХ КЛУБКОВ"},//подробнее
					
					{"single_silver_ball", "СЕРЕБРЯНЫЙ КЛУБОК"},//кнопка магазина
					{"many_silver_balls", "СЕРЕБРЯНЫЕ КЛУБКИ"},//кнопка магазина
					{"one_silver_ball", "СЕРЕБРЯНЫЙ КЛУБОК, ИМЕЕТ ДВОЙНУЮ ВЕРОЯТНОСТЬ ПОПАДАНИЯ"},//подробнее
					{"ten_silver_ball", "10 СЕРЕБРЯНЫХ КЛУБКОВ, ИМЕЮТ ДВОЙНУЮ ВЕРОЯТНОСТЬ ПОПАДАНИЯ"},//подробнее
					{"fifty_silver_ball", "50 СЕРЕБРЯНЫХ КЛУБКОВ, ИМЕЮТ ДВОЙНУЮ ВЕРОЯТНОСТЬ ПОПАДАНИЯ"},//подробнее
					
					{"single_gold_ball", "ЗОЛОТОЙ КЛУБОК"},//кнопка магазина
					{"many_gold_balls", "ЗОЛОТЫЕ КЛУБКИ"},//кнопка магазина
					{"gold_1","ЗОЛОТОЙ КЛУБОК, ГАРАНТИРОВАННО ПОПАДАЕТ В ЦЕЛЬ"},//подробнее
					{"gold_10","5 ЗОЛОТЫХ КЛУБКОВ, ГАРАНТИРОВАННО ПОПАДАЕТ В ЦЕЛЬ"},//подробнее
					{"gold_50","25 ЗОЛОТЫХ КЛУБКОВ, ГАРАНТИРОВАННО ПОПАДАЕТ В ЦЕЛЬ"},//подробнее
					
					{"many_coins","ЛАПКОМОНЕТЫ"},//кнопка магазина
					{"coins_500","500 ЛАПКОМОНЕТ"},//подробнее
					{"coins_2k","2000 ЛАПКОМОНЕТ"},//подробнее
					{"coins_10k","10000 ЛАПКОМОНЕТ"},//подробнее
					
					{"single_lure", "ОБЫЧНАЯ ПРИМАНКА"},//кнопка магазина
					{"many_lures", "ОБЫЧНЫЕ ПРИМАНКИ"},//кнопка магазина
					{"lure_1","ПРОСТАЯ ПРИМАНКА ДЛЯ КОТИКОВ. ДЕЙСТВУЕТ 2 МИНУТЫ"},//подробнее
					{"lure_1_free","ПРОСТАЯ ПРИМАНКА ДЛЯ КОТИКОВ. ДЕЙСТВУЕТ 2 МИНУТЫ"},//подробнее
					{"lure_10","10 ПРОСТЫХ ПРИМАНОК, ДЕЙСТВУЕТ 2 МИНУТЫ"},//подробнее
					{"lure_50","50 ПРОСТЫХ ПРИМАНОК, ДЕЙСТВУЕТ 2 МИНУТЫ"},//подробнее
					
					{"single_ticket", "СЧАСТЛИВЫЙ БИЛЕТ"},//кнопка магазина
					{"many_tickets", "СЧАСТЛИВЫЕ БИЛЕТЫ"},//кнопка магазина
					{"tikets_5","СЧАСТЛИВЫЙ БИЛЕТ. ПОТРАТЬТЕ ЕГО ДЛЯ ИГРЫ В БЕСПРОИГРЫШНУЮ ЛОТЕРЕЮ"},//подробнее
					{"tikets_30","30 СЧАСТЛИВЫХ БИЛЕТОВ"},//подробнее
					{"tikets_100","100 СЧАСТЛИВЫХ БИЛЕТОВ"},//подробнее
					
					{"pack_1_title", "СТАРТОВЫЙ ПАКЕТ"},//кнопка магазина
					{"pack_2_title", "СТАНДАРТ ПАКЕТ"},//кнопка магазина
					{"pack_3_title", "ПРЕМИУМ ПАКЕТ"},//кнопка магазина
					{"pack_4_title", "МЕГА ПАКЕТ"},//кнопка магазина
					
					{"pack_1","СТАРТОВЫЙ: 500 МОНЕТ, 5 ЗОЛОТЫХ КЛУБКОВ, 2 ПРИМАНКИ"},//подробнее
					{"pack_2","СТАНДАРТ: 1000 МОНЕТ, 10 ЗОЛОТЫХ КЛУБКОВ, 5 ПРИМАНОК"},//подробнее
					{"pack_3","ПРЕМИУМ: 5000 МОНЕТ, 20 ЗОЛОТЫХ КЛУБКОВ, 10 ПРИМАНОК"},//подробнее
					{"pack_4","МЕГАПАК: 20000 МОНЕТ, 50 ЗОЛОТЫХ КЛУБКОВ, 50 ПРИМАНОК"},//подробнее
					
					{"no_gps" + _define.androidCode, "ДЛЯ ИГРЫ НУЖНО ВКЛЮЧИТЬ GPS"},
					{"no_internet" + _define.androidCode, "ДЛЯ ИГРЫ НУЖНО ВКЛЮЧИТЬ ИНТЕРНЕТ"},
					{"no_gps_internet" + _define.androidCode, "ДЛЯ ИГРЫ НУЖНО ВКЛЮЧИТЬ GPS И ИНТЕРНЕТ"},
					{"turn_on" + _define.androidCode, "ВКЛЮЧИТЬ"},
					{"no_gps" + _define.iOSCode, "ВКЛЮЧИТЕ GPS"},
					{"no_internet" + _define.iOSCode, "ВКЛЮЧИТЕ ИНТЕРНЕТ"},
					{"no_gps_internet" + _define.iOSCode, "ВКЛЮЧИТЕ GPS И ИНТЕРНЕТ"},
					{"turn_on" + _define.iOSCode, "ПРОВЕРИТЬ"},
					
					
					{"no_coins", "НЕДОСТАТОЧНО МОНЕТ ДЛЯ ПОКУПКИ, ХОТИТЕ ПРИОБРЕСТИ?"},
					
					{ "coming_soon", "ДОСТУПНО С 5 УРОВНЯ"},
					
					{ "cat_1", "Мяу-Мяу!" },   // голоса при разбеге
					{ "cat_2", "Мурр" },
					{ "cat_3", "Ха-Ха!" },
					{ "cat_4", "Не поймаешь" },
					{ "cat_5", "Хочу сосиски!" },
					{ "cat_6", "А рыба есть?" },
					{ "cat_7", "Поцарапаю!!" },
					{ "cat_8", "Что принес?" },
					{ "cat_9", "Погладь меня!" },
					{ "cat_10", "Промазал" },
					{ "miss", "Мимо!" },
					
					{ "map_1", "Раскидываем монеты..." }, // разные валящиеся на карту сообщения
					{ "map_2", "Раскидываем клубки..." },
					{ "map_3", "Ищем когтеточку..." },
					{ "map_4", "Воруем сосиски..." },
					{ "map_5", "Рассаживаем котов..." },
					{ "map_6", "Гладим котов..." },
					{ "map_7", "Ищем единокота..." },
					{ "map_8", "Слушаем муррчание..." },
					{ "map_9", "Покупаем корм..." },
					{ "map_10", "Точим когти о мебель..." },
					
					{ "show_ad", "ХОТИТЕ ПОСМОТРЕТЬ ВИДЕО И ПОЛУЧИТЬ " + _define.freeMoneyReward + " МОНЕТ?" },  // при попытке смотреть рекламу в главном меню
					
					{ "my_cats", "МОИ КОТИКИ" },// Заголовок локации деталей коллекции котов.
					{ "lose_game_xp", "ПОПЫТАЙТЕСЬ СНОВА" },
					{ "win_game_xp", "ОПЫТА" },
					{"detail_cat_count", "ТАКИХ КОТИКОВ У ВАС:"},//Текст для количества котов
					{"free_coins", "БЕСПЛАТНЫЕ МОНЕТЫ"},// Заголовок локации бесплатные монетки.
					{"buy_balls", "5 КЛУБКОВ"},// Кнопка купить клубки.
					
					{"splash_1", "Не забудь\nвключить\nинтернет!"},
					{"splash_2", "Он нужен\nдля игры!"},
					
					{"splash_3", "И не забудь\nвключить\nGPS!"},
					{"splash_4", "Чтобы\nнайти\nменя!"},
					
					{"share", "Игра GO Cats! Ходить по городу и ловить котов! https://play.google.com/store/apps/details?id=com.selrarel.cats.go2 \n#gamedev #indiedev #selrarel #gocats"},// Текст для отправки на шару
					
					{"common_cat", "Рядом с вами гуляет кот!"}, // строка при появлении обычного котика на карте
					{"rare_cat", "Рядом с вами гуляет редкий кот!"}, // строка при появлении редкого котика на карте
					{"epic_cat", "Рядом с вами гуляет очень редкий кот!"}, // строка при появлении эпик котика на карте
					{"legend_cat", "Рядом с вами гуляет неуловимый кот!"}, // строка при появлении легендарного котика на карте
					
					{ "app_name", "Игра GO Cats! Ходить по городу и ловить котов!"},// Название в шаринге
					
					{ "menu_watch_ad", "за просмотр рекламы"},// Текст - мелкий - для квадрата монет. CoinUiView
					{ "menu_watch_ad_in", "ДОСТУПНО ЧЕРЕЗ "},// Текст - мелкий - для квадрата монет. CoinUiView
					{ "menu_watch_ad_title", "БЕСПЛАТНЫЕ МОНЕТЫ"},// Текст - мелкий - для квадрата монет. CoinUiView
					{ "player_menu_watch_ad_in", "ОСТАЛОСЬ "},// Текст - мелкий - для квадрата монет. Верхняя строчка
					{ "player_menu_watch_ad_title", "ПОЛУЧИТЬ БЕСПЛАТНЫЕ МОНЕТЫ!"},// Текст - мелкий - для квадрата монет. Нижняя строчка
					
					{ "achieve_detail_title", "НОВОЕ ДОСТИЖЕНИЕ" },// На панели с деталями достижения. Заголовок.
					{ "reward_text", "ТВОЯ НАГРАДА" },// На панели с деталями достижения. Заголовок.
					{ "achieve_detail_reward", "НАГРАДА" },// На панели с деталями достижения. Заголовок.
					{ "achieve_panel_title", "ДОСТИЖЕНИЯ" },// На панели с достиженимями. Заголовок.
					{ "ach_completed", "ЗАВЕРШЕНО" },// На панели с достиженимями. Заголовок.
					{ "achieve_stub", "ДОСТУПНО С УРОВНЯ 5" },// Заглушка к которой привязано активация основного функционала.
					
					{ "daily_quest", "ЗАДАНИЯ" },// Панель с квестами.
					{ "daily_quest_title", "НОВОЕ ЗАДАНИЕ" },// Панель с квестами.
					{ "daily_quest_param", "НЕОБХОДИМО" },// Панель с квестами.
					{ "daily_quest_done", "ЗАДАНИЕ ВЫПОЛНЕНО" },// Панель с квестами.
					{ "daily_quest_stub", "ДОСТУПНО С УРОВНЯ 3" },// Заглушка
					{ "quest_get_reward", "ЗАБРАТЬ НАГРАДУ" },
					{ "quest_time_progress", "ОСТАЛОСЬ ВРЕМЕНИ" },
					{ "quest_value_progress", "ОСТАЛОСЬ ВЫПОЛНИТЬ" },
					
					{ "fin_tutorial", "ТЕПЕРЬ НАЙДИ ВСЕХ КОТЯТ! ВЫХОДИ НА УЛИЦУ И ЛОВИ КОТИКОВ В СВОЕМ ГОРОДЕ" },// Сообщения
					{ "not_available_cats", "БОЛЬШЕ КОТЯТ НА УРОВНЕ " },// Сообщения
					{ "no_available_quests", "СЛЕДУЮЩЕЕ ЗАДАНИЕ ЧЕРЕЗ " },// Сообщения
					{ "lure_window", "ИСПОЛЬЗУЙТЕ КОРМ, ЧТОБЫ ПРИМАНИТЬ КОТИКОВ" },// Сообщения
					{ "lure_add_text", "У ВАС НЕДОСТАТОЧНО ТАКИХ ПРЕДМЕТОВ\nХОТИТЕ ПЕРЕЙТИ В МАГАЗИН?" },// Сообщения
					{ "watch_ad_fail", "НЕ УДАЛОСЬ ЗАГРУЗИТЬ ВИДЕО, ПРОВЕРЬТЕ СОЕДИНЕНИЕ И ПОПЫТАЙТЕСЬ СНОВА" },// Сообщения
					{ "title_balls", "КЛУБКИ" },// Сообщения
					{ "title_coins", "МОНЕТЫ" },// Сообщения
					{ "title_lures", "ПРИМАНКИ" },// Сообщения
					{ "title_tickets", "СЧАСТЛИВЫЕ БИЛЕТЫ" },// Сообщения
					{ "title_bundles", "НАБОРЫ" },// Сообщения
					{ "prize_window_title", "ПОЗДРАВЛЯЕМ" },// Сообщения
					{ "prize_window_text", "ВЫ ВЫИГРАЛИ:" },// Сообщения
					{ "free_tickets", "БЕСПЛАТНЫЕ БИЛЕТИКИ!" },// Сообщения
					{ "tickets_add_text", "У ВАС НЕДОСТАТОЧНО ТАКИХ ПРЕДМЕТОВ\nХОТИТЕ ПЕРЕЙТИ В МАГАЗИН?" },// Сообщения
					{ "items_add_text", "У ВАС НЕДОСТАТОЧНО ТАКИХ ПРЕДМЕТОВ\nХОТИТЕ ПЕРЕЙТИ В МАГАЗИН?" },// Сообщения
					{ "halloween_text", "НА ХЕЛЛОУИН 5 НАШИХ КОТЯТ ПЕРЕОДЕЛИСЬ В СТРАШНЫЕ КОСТЮМЫ! УСПЕЙ ПОЙМАТЬ ВСЕХ ДО 11 НОЯБРЯ!" },// Сообщения
					{ "choose_player", "ВЫБЕРИ ПЕРСОНАЖА" },// Текст выбора игрока.
					{ "choose", "ВЫБРАТЬ" },// Текст выбора игрока.
					
					{ "tutorial_title", "ОБУЧЕНИЕ" },// Заголовок локации обучения.
					{ "cat_frolic", "РЕЗВОСТЬ:" },// Резвость котика в таверне.
					{ "pvp_find", "ПОИСК" },// Кнопка поиска игры на арене.
					{ "pvp_fight", "МАТЧ!" },// Кнопка поиска игры на арене.
					{ "user_name_stub", "ВВЕДИТЕ ИМЯ..." },
					{ "user_win_label", "ВЫ ПОБЕДИЛИ!" },// Лейбл с информацией о вашей победе.
					{ "user_lose_label", "ВЫ ПРОИГРАЛИ:(" },// Лейбл проигрыша.
					{ "try_again_label", "ПОПРОБУЙТЕ ЕЩЕ" },// Надпись во окне проигрыша.
					{ "name_check", "ПРОВЕРКА ИМЕНИ" },
					{ "name_check_error", "УЖЕ ИСПОЛЬЗУЕТСЯ :(" },// Информация о результате проверки.
					{ "find_enemy_text", "ПОИСК ПРОТИВНИКА" },// Информация о поиске.
					{ "pvp_add_text", "ВЫ ИСЧЕРПАЛИ ПОПЫТКИ НА АРЕНЕ, ПОДОЖДИТЕ, ИЛИ ПОСМОТРИТЕ ВИДЕО И ПОЛУЧИТЕ +2 ПОПЫТКИ" },
					{ "do_not_have_gps", "К СОЖАЛЕНИЮ ВАШЕ УСТРОЙСТВО НЕ ИМЕЕТ GPS.\nСКАЧАТЬ Cats GO: Offline?" },
					{ "download", "СКАЧАТЬ" },// Кнопка загрузки.
					
					{ "christmas_text", "НОВОГОДНИЕ КОТЯТА УЖЕ ЖДУТ ТЕБЯ, СОБЕРИ ИХ ВСЕХ!!!" },// Текст в праздничном окне.
					
					{ "agreex2coins","ДА, УДВОИТЬ"}, //Кнопка для удвоения монет в мини-игре на три в ряд 
					{ "match3again", "ИГРАТЬ ЕЩЕ" },// Текст для три-в-ряд на кнопке повторения игры
					{ "match3over", "ИГРА ЗАВЕРШЕНА" },// Текст для три-в-ряд при завершении игры
					{ "match3youwin","ВЫИГРАНО:"}, //Текст для три-в-ряд при завершении игры в PopupRESULT
					{ "match3doublevideo", "УДВОИТЬ СЧЕТ ЗА ПРОСМОТР ВИДЕО?" },// Текст для три-в-ряд при завершении игры в PopupRESULT как вопрос про видео для удвоения
					{ "available_time_text", "БУДЕТ ДОСТУПНО ЧЕРЕЗ " },// Текст как доступно через время
					{ "continue", "ПРОДОЛЖИТЬ" },// Текст универсальный
					{ "close", "ЗАКРЫТЬ" },// Текст универсальный
					{ "watch", "СМОТРЕТЬ" },// Текст универсальный
					{ "double", "УДВОИТЬ" },// Текст универсальный
					{ "go_to_shop", "В МАГАЗИН" },// Текст универсальный
					{ "new_quest", "HОВОЕ ЗАДАНИЕ" },// Заголовок универсальный
					{ "win_title","ПОБЕДА"}, //заголовок футера под победами в мини-игре
					{ "collection_title", "МОИ КОТИКИ" },// Заголовок универсальный
					{ "shop_title", "МАГАЗИН" },// Заголовок универсальный
					{ "quest_title", "ЗАДАНИЯ" },// Заголовок универсальный
					{ "mini_game_title", "МИНИ-ИГРЫ" },// Заголовок универсальный
					{ "achieve_title", "ДОСТИЖЕНИЯ" },// Заголовок универсальный
					{ "fortune_title", "КОЛЕСО ФОРТУНЫ" },// Заголовок универсальный
					{ "battle_title", "БИТВА" },// Заголовок универсальный
					{ "choose_team_title", "НАБОР КОМАНДЫ" },// Заголовок универсальный
					{ "match3_title", "ТРИ В РЯД" },// Заголовок универсальный
					{ "enter_name", "ПРИДУМАЙТЕ ИМЯ" },// Заголовок имени в массовке
					
					{ "footer_shop", "МАГАЗИН" }, // Текст в нижней панели.
					{ "footer_collection", "КОЛЛЕКЦИЯ" },// Текст в нижней панели.
					{ "footer_map", "КАРТА" },// Текст в нижней панели.
					{ "footer_profile", "ПРОГРЕСС" },// Текст в нижней панели.
					{ "footer_minigames", "МИНИИГРЫ" },// Текст в нижней панели.
					
					
					// Туториал битвы
					{"tut_1", "Привет! Для начала, выбери себе аватарку."},
					{"tut_2", "Очень хорошо! А теперь нажми на кота, что бы словить его."},
					{"tut_3", "Ты словишь кота, если попадёшь в него клубком!"},
					{"tut_35", "Поздравляем! Ваша награда:"},
					{"tut_4", "Отлично! А теперь используй рыбку, что бы приманить котов к себе. Слови их всех!"},
					{"tut_5", "У тебя отлично получается! Всех словленных котят можно посмотреть в коллекции."},
					{"tut_6", "Если ловить одинаковых котят, они будут становиться лучше!"},
					{"tut_7", "Награда 1000 монет"},
					{"take_this", "Забрать!"},
					
					{"pvpgame_title", "Котобол"},
					{"match3game_title", "Три-в-ряд"},
					{"checkConPopup", "Проверьте подключение к интернету и перезайдите в игру"}
					
				}
			},
			{ Language.EN, new Dictionary<string, string> () {
					{ "play", "PLAY"}, // В меню
					{ "loadtext", "LOADING..."}, // В меню
					{ "enemypvp", "Enemy" },
					{ "youpvp", "You" },
					{ "shopadtitle", "ADVERTISEMENT"},
					{ "restart_game", "RESTART"},
					{ "mapzenproblem", "Sorry server is busy. Please try again later. We apologize for the inconvenience. And while you can catch cats in our new game:"},
					{ "unlock_mathc3_text", "Available at 5 lvl"},
					{ "unlock_wheelfortune_text", "Available at 7 lvl"},
					{ "unlock_catball_text", "Available at 12 lvl"},
					{ "comics_1", "In this city there are many different funny kittens" },
					{ "comics_2", "You need to collect all these kittens together" },
					{ "comics_3", "I'll teach you how to catch kittens with a ball" },
					{ "root_access", "For the game, you must disable root access." },
					{ "pursuitforvideo", "PURSUIT" },
					{ "ad", "TURN OFF AD" },
					{ "community", "COMMUNITY" },
					{ "restore", "RESTORE PURCHASES" },
					{ "buy_ad", "DO YOU WANT TURN OFF AD" },
					{ "more_games", "MORE GAMES" },
					{ "no_inet", "CHECK YOUR INTERNET CONNECTION"},
					{ "reward", "YOUR REWARD"}, // окно - деталь mission
					
					
					{ "get_reward", "GET REWARD" },// Кнопка получить награду
					{"loading", "FIND CATS"},// При загрузке карты
					{"catch_cat", "CAT CATCHED"}, //победное окно
					{"lost_cat", "CAT LOST"}, //проигрышное окно
					{"congrat_header", "CONGRATULATIONS!"}, //победное окно
					{"level_up_prefix", "YOU TAKE"}, //победное окно
					{"level", "LEVEL"}, //победное окно
					{"fail_window_header", "OOOPS!"}, //проигышное окно
					{"prize_window_header", "WOHOO!"}, //окно призов
					{"single_wool_ball", "WOOL BALL"},//кнопка магазина
					{"many_wool_balls","WOOL BALLS"},//кнопка магазина
					{"one_ball","WOOL BALL"},//подробнее
					{"ten_ball","10 WOOL BALLS"},//подробнее
					{"fifty_ball","50 WOOL BALLS"},//подробнее
					
					{"single_silver_ball", "SILVER BALL"},//кнопка магазина
					{"many_silver_balls", "SILVER BALLS"},//кнопка магазина
					{"one_silver_ball", "1 SILVER BALL, EFFICIENCY BETTER FOR 50%"},//подробнее
					{"ten_silver_ball", "10 SILVER BALLS, EFFICIENCY BETTER FOR 50%"},//подробнее
					{"fifty_silver_ball", "50 SILVER BALLS, EFFICIENCY BETTER FOR 50%"},//подробнее
					
					{"single_gold_ball", "GOLDEN BALL"},//кнопка магазина
					{"many_gold_balls", "GOLDEN BALLS"},//кнопка магазина
					{"gold_1","1 GOLDEN BALL, HIT GUARANTEE 100%!"},//подробнее
					{"gold_10","5 GOLDEN BALLS, HIT GUARANTEE 100%!"},//подробнее
					{"gold_50","25 GOLDEN BALLS, HIT GUARANTEE 100%!"},//подробнее
					
					{"many_coins","COINS"},//кнопка магазина
					{"coins_500","500 COINS"},//подробнее
					{"coins_2k","2000 COINS"},//подробнее
					{"coins_10k","10000 COINS"},//подробнее
					
					{"single_lure", "SIMPLE LURE"},//кнопка магазина
					{"many_lures", "SIMPLE LURES"},//кнопка магазина
					{"lure_1","FOOD LURES CATS, EXPIRATION TIME 2 MINUTES"},//подробнее
					{"lure_1_free","FOOD LURES CATS, EXPIRATION TIME 2 MINUTES"},//подробнее
					{"lure_10","10 FOOD LURES CATS, EXPIRATION TIME 2 MINUTES"},//подробнее
					{"lure_50","50 FOOD LURES CATS, EXPIRATION TIME 2 MINUTES"},//подробнее
					
					{"single_ticket", "LUCKY TICKET"},//кнопка магазина
					{"many_tickets", "LUCKY TICKETS"},//кнопка магазина
					{"tikets_5","LUCKY TICKET. USED TO PLAY IN WHEEL OF FORTUNE"},//подробнее
					{"tikets_30","30 LUCKY TICKETS"},//подробнее
					{"tikets_100","100 LUCKY TICKETS"},//подробнее
					
					{"pack_1_title", "BEGINNER BUNDLE"},//кнопка магазина
					{"pack_2_title", "STANDART BUNDLE"},//кнопка магазина
					{"pack_3_title", "PREMIUM BUNDLE"},//кнопка магазина
					{"pack_4_title", "AWESOME BUNDLE"},//кнопка магазина
					
					{"pack_1","BEGIINER: 500 COINS, 5 GOLDEN BALLS, 2 LURES"},//подробнее
					{"pack_2","STANDART: 1000 COINS, 10 GOLDEN BALLS, 5 LURES"},//подробнее
					{"pack_3","PREMIUM: 5000 COINS, 20 GOLDEN BALLS, 10 LURES"},//подробнее
					{"pack_4","AWESOME: 20000 COINS, 50 GOLDEN BALLS, 50 LURES"},//подробнее
					{"no_gps", "TURN ON GPS TO PLAY THE GAME"},
					{"no_internet", "TURN ON INTERNET TO PLAY THE GAME"},
					{"no_gps_internet", "TURN ON GPS AND INTERNET TO PLAY THE GAME"},
					{"no_coins", "YOU DON'T HAVE ENOUGH MONEY, DO YOU WANNA BUY COINS?"},
					{"no_gps" + _define.androidCode, "TURN ON GPS TO PLAY THE GAME"},
					{"no_internet" + _define.androidCode, "TURN ON INTERNET TO PLAY THE GAME"},
					{"no_gps_internet" + _define.androidCode, "TURN ON GPS AND INTERNET TO PLAY THE GAME"},
					{"turn_on" + _define.androidCode, "TURN ON"},
					{"no_gps" + _define.iOSCode, "TURN ON GPS"},
					{"no_internet" + _define.iOSCode, "TURN ON INTERNET"},
					{"no_gps_internet" + _define.iOSCode, "TURN ON GPS AND INTERNET"},
					{"turn_on" + _define.iOSCode, "TRY AGAIN"},
					{ "coming_soon", "AVAILABLE SINCE LEVEL 5"},
					
					
					{ "cat_1", "Meow-Meow!" },   // голоса при разбеге
					{ "cat_2", "Purrr" },
					{ "cat_3", "Ha-Ha!" },
					{ "cat_4", "Get away" },
					{ "cat_5", "I want sausages!" },
					{ "cat_6", "Give me a fish!" },
					{ "cat_7", "I'll scratch!!" },
					{ "cat_8", "It's for me?" },
					{ "cat_9", "Stroke me!" },
					{ "cat_10", "You missed" },
					{ "miss", "Missed!" },
					
					{ "map_1", "Throw the coins..." }, // разные валящиеся на карту сообщения
					{ "map_2", "Throw the balls..." },
					{ "map_3", "Looking for scratcher..." },
					{ "map_4", "Steal the sausages..." },
					{ "map_5", "Place the cats..." },
					{ "map_6", "Caress the cats..." },
					{ "map_7", "Find a unicorn cat..." },
					{ "map_8", "Hear a purr-purr.." },
					{ "map_9", "Buy a catfood..." },
					{ "map_10", "Sharp claws at the furniture..." },
					
					{ "show_ad", "DO YOU WANNA SHOW VIDEO AD AND TAKE " + _define.freeMoneyReward + " COINS?" },  // при попытке смотреть рекламу в главном меню
					
					
					{ "my_cats", "MY CATS" },// Заголовок локации деталей коллекции котов.
					{ "lose_game_xp", "SORRY, TRY AGAIN" },
					{ "win_game_xp", "POINTS" },
					{"detail_cat_count", "QUANTITY OF THIS CAT:"},//Текст для количества котов
					{"free_coins", "FREE COINS"},// Заголовок локации бесплатные монетки.
					{"buy_balls", "BUY 5 BALLS"},// Кнопка купить клубки.
					
					{"splash_1", "Don't forget\nturn on\ninternet!"},
					{"splash_2", "It needs\nfor the game!"},
					
					{"splash_3", "And don't forget\nturn on\nGPS!"},
					{"splash_4", "To find\nme!"},
					
					{"share", "Game GO Cats! Walk around town and catch the cats!\n#gamedev #indiedev #selrarel #gocats"},// Текст для отправки на шару
					
					{"common_cat", "Next to you is walking a cat!"}, // строка при появлении обычного котика на карте
					{"rare_cat", "Next to you is walking a rare cat!"}, // строка при появлении редкого котика на карте
					{"epic_cat", "Next to you is walking a very rare cat!"}, // строка при появлении эпик котика на карте
					{"legend_cat", "Next to you is walking a elusive cat!"}, // строка при появлении легендарного котика на карте
					
					{ "app_name", "Game GO Cats! Walk around town and catch the cats!"},// Название в шаринге
					
					{ "menu_watch_ad", "FOR AD WATCHING"},// Текст - мелкий - для квадрата монет. CoinUiView
					{ "menu_watch_ad_in", "AVAILABLE THROUGH "},// Текст - мелкий - для квадрата монет. CoinUiView
					{ "menu_watch_ad_title", "FREE COINS"},// Текст - мелкий - для квадрата монет. CoinUiView
					{ "player_menu_watch_ad_in", "AVAILABLE THROUGH "},// Текст - мелкий - для квадрата монет. Верхняя строчка
					{ "player_menu_watch_ad_title", "GET FREE COINS!"},// Текст - мелкий - для квадрата монет. Нижняя строчка
					
					
					{ "achieve_detail_title", "NEW ACHIEVMENT" },// На панели с деталями достижения. Заголовок.
					{ "reward_text", "YOU GOT" },// На панели с деталями достижения. Заголовок.
					{ "achieve_detail_reward", "REWARD" },// На панели с деталями достижения. Заголовок.
					{ "achieve_panel_title", "ACHIEVMENTS" },// На панели с достиженимями. Заголовок.
					{ "ach_completed", "COMPLETED" },// На панели с достиженимями. Заголовок.
					{ "achieve_stub", "AVAILABLE SINCE LEVEL 5" },// Заглушка к которой привязано активация основного функционала.
					
					{ "daily_quest", "DAILY QUESTS" },// Панель с квестами.
					{ "daily_quest_title", "NEW DAILY QUEST" },// Панель с квестами.
					{ "daily_quest_param", "NECESSARY COUNT" },// Панель с квестами.
					{ "daily_quest_done", "DAILY QUEST DONE" },// Панель с квестами.
					{ "daily_quest_stub", "AVAILABLE SINCE LEVEL 3" },// Заглушка
					{ "quest_get_reward", "GET REWARD" },
					{ "quest_time_progress", "TIME LEFT" },
					{ "quest_value_progress", "ITEMS LEFT" },
					
					{ "fin_tutorial", "LET'S FIND ALL CATS! TAKE YOUR PHONE, WALK AND CATCH ALL THE CATS IN THE CITY" },// Сообщения
					{ "not_available_cats", "MORE CATS SINCE LEVEL " },// Сообщения
					{ "no_available_quests", "NEXT DAILY QUEST AFTER " },// Сообщения
					{ "lure_window", "USE FOOD TO LURE CATS" },// Сообщения
					{ "lure_add_text", "YOU DON'T HAVE ENOUGH LURES.\nDO YOU WANNA GO TO THE SHOP AND BY IT?" },// Сообщения
					{ "watch_ad_fail", "SORRY, VIDEO DOESN'T LOADED, PLEASE CHECK YOUR INTERNET CONNECTION AND TRY AGAIN" },// Сообщения
					{ "title_balls", "BALLS" },// Сообщения
					{ "title_coins", "COINS" },// Сообщения
					{ "title_lures", "LURES" },// Сообщения
					{ "title_tickets", "LUCKY TICKETS" },// Сообщения
					{ "title_bundles", "BUNDLES" },// Сообщения
					{ "prize_window_title", "CONGRATULATIONS" },// Сообщения
					{ "prize_window_text", "YOU WON:" },// Сообщения
					{ "free_tickets", "GET FREE TICKETS!" },// Сообщения
					{ "tickets_add_text", "YOU DON'T HAVE ENOUGH TICKETS.\nDO YOU WANNA GO TO THE SHOP AND BY IT?" },// Сообщения
					{ "items_add_text", "YOU DON'T HAVE ENOUGH ITEMS.\nDO YOU WANNA GO TO THE SHOP AND BY IT?" },// Сообщения
					{ "halloween_text", "ON HALLOWEEN 5 CATS DRESSED IN SCARY COSTUMES! SEIZE YOUR CHANCE TO CATCH THEM ALL BEFORE NOVEMBER 11th!" },// Сообщения
					{ "choose_player", "CHOOSE CHARACTER" },// Текст выбора игрока.
					{ "choose", "CHOOSE" },// Текст выбора игрока.
					
					{ "tutorial_title", "TUTORIAL" },// Заголовок локации обучения.
					{ "cat_frolic", "FROLIC:" },// Резвость котика в таверне.
					{ "pvp_find", "FIND" },// Кнопка поиска игры на арене.
					{ "pvp_fight", "MATCH!" },// Кнопка поиска игры на арене.
					{ "user_name_stub", "ENTER NAME..." },
					{ "user_win_label", "YOU WON!" },// Лейбл с информацией о вашей победе.
					{ "user_lose_label", "YOU LOSE:(" },// Лейбл проигрыша.
					{ "try_again_label", "TRY AGAIN" },// Надпись во окне проигрыша.
					{ "name_check", "CHECK YOUR NAME" },
					{ "name_check_error", "ALREADY USED :(" },// Информация о результате проверки.
					{ "find_enemy_text", "FIND ENEMY" },// Информация о поиске.
					{ "pvp_add_text", "YOU DON'T HAVE ARENA'S EVENTS, WAIT FOR COLLECT OR WATCH VIDEO AND COOLECT 2 EVENTS" },
					{ "do_not_have_gps", "Sorry, your device doesn't have GPS.\nDownload Cats GO: Offline?" },
					{ "download", "Download" },// Кнопка загрузки.
					
					{ "christmas_text", "CHRISTMAS CATS ALREADY HERE, COLLECT THEM ALL!!!" },// Текст в праздничном окне.
					
					{ "agreex2coins","GET A LOT OF COINS!"}, //Кнопка для удвоения монет в мини-игре на три в ряд 
					{ "match3again", "PLAY MORE!" },// Текст для три-в-ряд на кнопке повторения игры
					{ "match3over", "GAME COMPLETE!" },// Текст для три-в-ряд при завершении игры
					{ "match3youwin","GET:"}, //Текст для три-в-ряд при завершении игры в PopupRESULT
					{ "match3doublevideo", "WATCH THE VIDEO FOR A DOUBLING OF COINS!" },// Текст для три-в-ряд при завершении игры в PopupRESULT как вопрос про видео для удвоения
					{ "available_time_text", "WILL BE AVAILABLE THROUGH " },// Текст как доступно через время
					{ "continue", "CONTINUE" },// Текст универсальный
					{ "close", "CLOSE" },// Текст универсальный
					{ "watch", "WATCH" },// Текст универсальный
					{ "go_to_shop", "GO TO SHOP" },// Текст универсальный
					{ "new_quest", "NEW QUEST" },// Заголовок универсальный
					{ "win_title","VICTORY"}, //заголовок футера под победами в мини-игре
					{ "double", "GET DOUBLE" },// Текст универсальный
					{ "collection_title", "COLLECTION" },// Заголовок универсальный
					{ "shop_title", "SHOP" },// Заголовок универсальный
					{ "quest_title", "QUESTS" },// Заголовок универсальный
					{ "mini_game_title", "MINI-GAMES" },// Заголовок универсальный
					{ "achieve_title", "ACHIVEMENTS" },// Заголовок универсальный
					{ "fortune_title", "WHEEL OF FORTUNE" },// Заголовок универсальный
					{ "battle_title", "BATTLE" },// Заголовок универсальный
					{ "choose_team_title", "CHOOSE CAT" },// Заголовок универсальный
					{ "match3_title", "THREE IN ROW" },// Заголовок универсальный
					{ "enter_name", "ENTER YOUR NAME" },// Заголовок имени в массовке
					
					
					{ "footer_shop", "SHOP" }, // Текст в нижней панели.
					{ "footer_collection", "COLLECTION" },// Текст в нижней панели.
					{ "footer_map", "MAP" },// Текст в нижней панели.
					{ "footer_profile", "PROGRESS" },// Текст в нижней панели.
					{ "footer_minigames", "MINIGAMES" },// Текст в нижней панели.
					
					// Туториал битвы
					{"tut_1", "Hello! First, choose your avatar."},
					{"tut_2", "Very good! Now click on the cat to catch it."},
					{"tut_3", "You catch a cat if you hit it with a ball!"},
					{"tut_35", "Congratulations! Your reward:"},
					{"tut_4", "Excellent! Now use the fish to lure the cats to yourself. Catch them all!"},
					{"tut_5", "You are doing great! All your kittens can be seen in the collection."},
					{"tut_6", "Catch identical kittens to improve them!"},
					{"tut_7", "Reward 1000 coins"},
					{"take_this", "Take this"},
					
					{"pvpgame_title", "Catball"},
					{"match3game_title", "Match-3"},
					{"checkConPopup", "Check your internet connection and restart the game"}
				}
			},
		};
		
		//------- ЛОКАЛИЗАЦИЯ ИМЕН КОТОВ ----------//
		_localizedCats = new Dictionary<Language, Dictionary<int, string>> () {
			{ Language.RU, new Dictionary<int, string>() {
					{ 0, "НЕИЗВЕСТНЫЙ" },
					{ 1, "РЫЖИК" },
					{ 2, "БРОДЯГА" },
					{ 3, "НАИВНЯХА" },
					{ 4, "ЧЕРНЫЙ БЕЛЬ" },
					{ 5, "СЕРЫЙ" },
					{ 6, "НОЧНОЙ ВОРИШКА" },
					{ 7, "НИНДЗЯ КОТИК" },
					{ 8, "МОРЯЧОК" },
					{ 9, "СИАМЕЦ" },
					{ 10, "РАЗБОЙНИК" },
					{ 11, "КОТ СО ШРАМОМ" },
					{ 12, "ПЯТНАШКА" },
					{ 13, "МИЛАХА" },
					{ 14, "ПЕЧАЛЬКА" },
					{ 15, "КОРАБЕЛЬНЫЙ КОТ" },
					{ 16, "ХМУРНЯШ" },
					{ 17, "КОТОСВИН" },
					{ 18, "СИНОБИ КОТ" },
					{ 19, "ВЕЗУНЧИК" },
					{ 20, "КОТ СИЛЬВЕР" },
					{ 21, "СКЕПТЯРА" },
					{ 22, "ПЛЯЖНАЯ КИСКА" },
					{ 23, "КАПИТАН КОТ" },
					{ 24, "ДЭДМУР" },
					{ 25, "ЕДИНОРОЖЕК" },
					{ 26, "ПАНДОЧКА" },
					{ 27, "КОТ С БАНТОМ" },
					{ 28, "СИНИЙ КОТ" },
					{ 29, "КОТОРО" },
					{ 30, "РЫБАЧУ" },
					{ 31, "ПОНЧИК" },
					{ 32, "ЗЛОЙ МЯУ" },
					{ 33, "ПИКАКОТ" },
					{ 34, "ФЛЮРОКОТ" },
					{ 35, "КОТЕНОК ЭШ" },
					{ 36, "ПАНТЕРКА" },
					{ 37, "ТИГРА" },
					{ 38, "РОЗОВЫЙ КОТ" },
					{ 39, "СОСИСКИН" },
					{ 40, "КОТ ДОУ" },
					{ 41, "КОТИК МОНО" },
					{ 42, "КОТОФЕЙ" },
					{ 43, "КРОШКА АЛОХА" },
					{ 44, "КОШКА ЮБА" },
					{ 45, "КЛУБНИЧКА" },
					{ 46, "ХОТДОЖЕК" },
					{ 47, "ХАЛКИН" },
					{ 48, "ДЕМОНЕНОК" },
					{ 49, "БОЛЬШАЯ РЫБА" },
					{ 50, "ПУДИНГ" },
					{ 51, "КОТАНА" },
					{ 52, "ЧАРОДЕЙКА" },
					{ 53, "БЭТКОТ" },
					{ 54, "МУРЛИ КВИНН" },
					{ 55, "АМУР" },
					{ 56, "ПУХЛЯШ" },
					{ 57, "КОТ В ПИЖАМЕ" },
					{ 58, "ЛУНА" },
					{ 59, "КОСМОКОТ" },
					{ 60, "ЗЕФИРКА" },
					{ 61, "ДОКТОР КАТСОН" },
					{ 62, "ШЕРЛОК КОТ" },
					{ 63, "ДРАКОКОТ" },
					{ 64, "ГАРРИ КОТТЕР" },
					{ 65, "КОТЕНОК БУУ" },
					{ 66, "КОТЕНОК ДЖЕК" },
					{ 67, "КУРИЦА КОТ" },
					{ 68, "ПАМПКИН КОТ" },
					{ 69, "КОТЕНОК ИЗ БЛЭР" },
					{ 70, "САНТА-КОТ" },
					{ 71, "СНЕГУРКОТ" },
					{ 72, "РУДОЛЬФ" },
					{ 73, "ЛЕДЕНЕЦ" },
					{ 74, "ЭЛЬФЕНОК" },

					{ 87, "СНЕЖОК" },

					{ 75, "ЯЖИРАФ" },
					{ 88, "ЖЕЛТОПУЗ" },
					{ 76, "ЗЕЛЕНКА" },
					{ 89, "НОЧНОЙ КОТИК" },
					{ 77, "КОТ С СЕРДЦЕМ" },
					{ 90, "СОЛНЫШКО" },
					{ 78, "ЗАЙКА" },
					{ 91, "ПОВАРЕНОК" },
					{ 79, "ШОКОЛАДКА" },
					{ 92, "ВИННИ" },
					{ 80, "МЫШОНОК" },
					{ 93, "КОТОСОВА" },
					{ 81, "ГЛАЗАСТИК" },
					{ 94, "МОДНЫЙ КОТ" },
					{ 82, "КОТ ГАВ" },
					{ 95, "КОТ С КУРОЧКОЙ" },
					{ 83, "СПА КОТИК" },
					{ 96, "ЙОГА-КОТ" },
					{ 84, "ТВ-КОТ" },
					{ 97, "КОТЕНОК С УТРА" },
					{ 85, "МАТИЛЬДА" },
					{ 98, "КОТ В КИНО" },
					{ 86, "ВЫХОДНОЙ КОТ" },
					{ 99, "МИЛКИН" },

					{ 100, "ВЕДЕРКО" },
					{ 101, "ИМПЕРСКИЙ КОТ" },
					{ 102, "БОББА КОТ" },
					{ 103, "КОТ РЕН" },
					{ 104, "ДАРТ КОТ" },
					{ 105, "СУПЕРКОТ" },
					{ 106, "ЖЕЛЕЗНЫЙ КОТ" },
					{ 107, "КОТ ЛОГАН" },
					{ 108, "ЛОКОТИК" },
					{ 109, "КОТ ГРОМА" },
					{ 110, "МУРРИТО" },
					{ 111, "МУР МЯМОТО" },
					{ 112, "ХМУРЫЙ БЪЕРН" },
					{ 113, "ГЕЙША" },
					{ 114, "ЧУДО-КОШКА" },

					{ 115, "ГРУТИК" },
					{ 116, "КОТЕНОК ДИПП" },
					{ 117, "КОТЕНОК МЭЙБЛ" },
					{ 118, "ПИТЕР КОТВИЛЛ" },
					{ 119, "БИБИ-КОТ" },
					
				}
			},
			{ Language.EN, new Dictionary<int, string>() {
					{ 0, "HIDDEN CAT" },
					{ 1, "RED CAT" },
					{ 2, "STREET CAT" },
					{ 3, "SILLY CAT" },
					{ 4, "B&W CAT" },
					{ 5, "GREY CAT" },
					{ 6, "BLACK CAT" },
					{ 7, "NINJA CAT" },
					{ 8, "SAILOR CAT" },
					{ 9, "SIAMESE CAT" },
					{ 10, "ROGUE CAT" },
					{ 11, "SCARCAT" },
					{ 12, "SPOTTED CAT" },
					{ 13, "LITTLE CAT" },
					{ 14, "CRYING CAT" },
					{ 15, "SEACAT" },
					{ 16, "GRUMPY CAT" },
					{ 17, "THE PIG CAT" },
					{ 18, "SHINOBI CAT" },
					{ 19, "LUCKY CAT" },
					{ 20, "PIRATE CAT" },
					{ 21, "SCEPTIC CAT" },
					{ 22, "BEACH CAT" },
					{ 23, "CAPTAIN CAT" },
					{ 24, "DEADPURR" },
					{ 25, "UNICORN CAT" },
					{ 26, "PANDA CAT" },
					{ 27, "CAT WITH BOW" },
					{ 28, "BLUE CAT" },
					{ 29, "CATORO" },
					{ 30, "FISHCHU" },
					{ 31, "DONUT CAT" },
					{ 32, "ANGRY MEOW" },
					{ 33, "PIKACAT" },
					{ 34, "X-RAY CAT" },
					{ 35, "KITTEN ASH" },
					{ 36, "PANTHER" },
					{ 37, "TIGER CAT" },
					{ 38, "PINK CAT" },
					{ 39, "HEAVYEATER" },
					{ 40, "CAT DOE" },
					{ 41, "MONO CAT" },
					{ 42, "FAIRYCAT" },
					{ 43, "ALOHA CAT" },
					{ 44, "YUBA CAT" },
					{ 45, "CATBERRY" },
					{ 46, "HOT-CAT" },
					{ 47, "HULKKITTEN" },
					{ 48, "DEVIL CAT" },
					{ 49, "BIG FISH" },
					{ 50, "PUDDIN" },
					{ 51, "CATANA" },
					{ 52, "WITCH CAT" },
					{ 53, "BATCAT" },
					{ 54, "PURRLEY QUEEN" },
					{ 55, "CAT IN LOVE" },
					{ 56, "FAT CAT" },
					{ 57, "CAT IN PAJAMA" },
					{ 58, "MOONCAT" },
					{ 59, "SPACE CAT" },
					{ 60, "HIRO'S CAT" },
					{ 61, "DR. CATSON" },
					{ 62, "SHERLOCK CAT" },
					{ 63, "DRACOCAT" },
					{ 64, "HARRY CATTER" },
					{ 65, "BOO CAT" },
					{ 66, "CAT JACK" },
					{ 67, "CHICKEN CAT" },
					{ 68, "PUMPKINHEAD CAT" },
					{ 69, "THE BLAIR CAT" },
					{ 70, "SANTA CAT" },
					{ 71, "SNOW CAT" },
					{ 72, "RUDOLF" },
					{ 73, "LOLLIPOP" },
					{ 74, "LITTLE ELF" },

					{ 87, "SNOW CAT" },

					{ 75, "GIRAFFE CAT" },
					{ 88, "YELLOW CAT" },
					{ 76, "GREEN CAT" },
					{ 89, "NIGHT CAT" },
					{ 77, "BIG HEART" },
					{ 90, "SUNNY" },
					{ 78, "BUNNY" },
					{ 91, "COOKING CAT" },
					{ 79, "CHOCOLATE" },
					{ 92, "WINNIE" },
					{ 80, "MOUSE CAT" },
					{ 93, "CAT-OWL" },
					{ 81, "COLORED EYES" },
					{ 94, "CHEETAH CAT" },
					{ 82, "KITTEN WOOF" },
					{ 95, "CHICKEN WITH CAT" },
					{ 83, "SPA-CAT" },
					{ 96, "YOGA CAT" },
					{ 84, "TV-CAT" },
					{ 97, "MONDAY CAT" },
					{ 85, "MATILDA" },
					{ 98, "MOVIE CAT" },
					{ 86, "HOLIDAY CAT" },
					{ 99, "MILKY CAT" },

					{ 100, "SPACETROOPER CAT" },
					{ 101, "STORMTROOPER CAT" },
					{ 102, "BOBBA CAT" },
					{ 103, "REN CAT" },
					{ 104, "DARTH CAT" },
					{ 105, "SUPERCAT" },
					{ 106, "IRON CAT" },
					{ 107, "LOGAN CAT" },
					{ 108, "LOCAT" },
					{ 109, "THUNDER CAT" },
					{ 110, "PURRITO" },
					{ 111, "PURR MEOWMOTO" },
					{ 112, "GLOOMY BJORN" },
					{ 113, "GEISHA CAT" },
					{ 114, "WONDER CAT" },

					{ 115, "CAT ROOT" },
					{ 116, "CAT DIPP" },
					{ 117, "CAT MABEL" },
					{ 118, "STARLORD" },
					{ 119, "BB-CAT" },
				}
			},
		};
		
		//----------- ЛОКАЛИЗАЦИЯ РЕДКОСТИ -------------//
		_localizedRarity = new Dictionary<Language, Dictionary<Rarity, string>>() {
			{ Language.RU, new Dictionary<Rarity, string>() {
					{ Rarity.COMMON, "ОБЫЧНЫЙ" },
					{ Rarity.RARE, "РЕДКИЙ" },
					{ Rarity.EPIC, "ОЧЕНЬ РЕДКИЙ" },
					{ Rarity.LEGENDARY, "НЕУЛОВИМЫЙ" },
					{ Rarity.UNIQUE, "УНИКАЛЬНЫЙ" },
					{ Rarity.PROMO, "ПРОМО" },

				}
			},
			{ Language.EN, new Dictionary<Rarity, string>() {
					{ Rarity.COMMON, "BASE" },
					{ Rarity.RARE, "RARE" },
					{ Rarity.EPIC, "VERY RARE" },
					{ Rarity.LEGENDARY, "ELUSIVE" },
					{ Rarity.UNIQUE, "UNIQUE" },
					{ Rarity.PROMO, "PROMO" },
				}
			},
			
		};
		
		//----------- ЛОКАЛИЗАЦИЯ СПРАЙТОВ -------------//
		_localizedSprites = new Dictionary<Language, Dictionary<string, Sprite>>() {
			{ Language.RU, new Dictionary<string, Sprite> () {
					{ "loadsprite", Resources.Load<Sprite>("UIRedesign/loading_ru") },
					{ "comics_meow", Resources.Load<Sprite>("Images/map/Comics/2_meow_ru") },
					{ "wheel_start", Resources.Load<Sprite>("Images/fortune_wheel/wheel_start_ru") },
					
				}
			},
			{ Language.EN, new Dictionary<string, Sprite> () {
					{ "loadsprite", Resources.Load<Sprite>("UIRedesign/loading_en") },
					{ "comics_meow", Resources.Load<Sprite>("Images/map/Comics/2_meow_eng") },
					{ "wheel_start", Resources.Load<Sprite>("Images/fortune_wheel/wheel_start") },
				}
			},
		};
		
		//-----------ЛОКАЛИЗАЦИЯ ИМЕН АЧИВОК-----------//
		_localizedAchiveNames = new Dictionary<Language, Dictionary<int, string>>() {
			{ Language.RU, new Dictionary<int, string>() {
					{ 0, "НЕИЗВЕСТНО" },
					{ 1, "ПЕРВОЕ ЗОЛОТО" },
					{ 2, "ПЕРВОЕ СЕРЕБРО" },
					{ 3, "А МОГ БЫТЬ ШАРФИК..." },
					{ 4, "А МОГ БЫТЬ СВИТЕР..." },
					{ 5, "МНОГО СВИТЕРОВ" },
					{ 6, "КОТЕЙКА" },
					{ 7, "ЭТО ЦЕЛАЯ КОЛЛЕКЦИЯ!" },
					{ 8, "НЕ ОСТАНАВЛИВАЙСЯ!.." },
					{ 9, "СНАЙПЕР" },
					{ 10, "ВИРОТУОЗ" },
					{ 11, "НЕВЕРОЯТНЫЙ" },
					{ 12, "ЛЮБИТЕЛЬ" },
					{ 13, "ИССЛЕДОВАТЕЛЬ" },
					{ 14, "ПУТЕШЕСТВЕННИК" },
					{ 15, "НЕУДЕРЖИМЫЙ" }
				}
			},
			{ Language.EN, new Dictionary<int, string>() {
					{ 0, "UNKNOWN" },
					{ 1, "THE FIRST GOLD!" },
					{ 2, "THE FIRST SILVER!" },
					{ 3, "A SCHARF CAN BE" },
					{ 4, "COULD BE A SWEATER" },
					{ 5, "TOO MUCH SWEATERS" },
					{ 6, "KITTY!" },
					{ 7, "IT'S THE WHOLE COLLECTION!" },
					{ 8, "DON'T STOP!.." },
					{ 9, "SNIPER" },
					{ 10, "VIRTUOSO" },
					{ 11, "INCREDIBLE" },
					{ 12, "NEWBIE" },
					{ 13, "RESEARCHER" },
					{ 14, "TRAVELER" },
					{ 15, "IRREPRESSIBLE" }
				}
			}
		};
		
		//ЛОКАЛИЗАЦИЯ ТЕКСТОВ АЧИВОК
		_localizedAchivesText = new Dictionary<Language, Dictionary<int, string>> () {
			{ Language.RU, new Dictionary<int, string>() {
					{ 0, "Неизвестно" },
					{ 1, "Используйте золотой клубок" },
					{ 2, "Используйте серебряный клубок" },
					{ 3, "Потратьте 30 клубков" },
					{ 4, "Потратьте 500 клубков" },
					{ 5, "Потратьте 2000 клубков" },
					{ 6, "Поймайте кота" },
					{ 7, "Поймайте 40 котов" },
					{ 8, "Поймайте 200 котов" },
					{ 9, "Поймайте котика с первого раза" },
					{ 10, "Поймайте котика с 10го раза" },
					{ 11, "Изловите 50 котиков зa день" },
					{ 12, "Пройдите 10 км" },
					{ 13, "Пройдите 100 км" },
					{ 14, "Пройдите 500 км" },
					{ 15, "Пройдите 20 км за день" },
				}
			},
			{ Language.EN, new Dictionary<int, string>() {
					{ 0, "Unknown" },
					{ 1, "Use the golden ball" },
					{ 2, "Use the silver ball" },
					{ 3, "Spend 30 any balls" },
					{ 4, "Spend 500 any balls" },
					{ 5, "Spend 2000 any balls" },
					{ 6, "Catch a cat" },
					{ 7, "Catch 40 cats" },
					{ 8, "Catch 200 cats" },
					{ 9, "Catch a cat with first attempt" },
					{ 10, "Catch a cat with 10th attempt" },
					{ 11, "Catch 50 cats per one day" },
					{ 12, "Pass 10 km" },
					{ 13, "Pass 100 km" },
					{ 14, "Pass 500 km" },
					{ 15, "Pass 20 km per one day" },
				}
			}
		};
		
		//------------ЛОКАЛИЗАЦИЯ ИМЕН ЕЖЕДНЕВНЫХ КВЕСТОВ-----------//
		_localizedDailyQuestNames = new Dictionary<Language, Dictionary<int, string>>() {
			{ Language.RU, new Dictionary<int, string>() {
					{ 0, "Неизвестно" },
					{ 2, "СОБЕРИ КЛУБКИ" },
					{ 3, "СОБЕРИ МОНЕТЫ" },
					{ 1, "ПОТРАТЬ КЛУБКИ" },
					{ 4, "ИЗЛОВИ КОТИКОВ" },
					{ 5, "ПРОЙДИ ДИСТАНЦИЮ" },
				}
			},
			{ Language.EN, new Dictionary<int, string>() {
					{ 0, "Unknown" },
					{ 2, "COLLECT BALLS" },
					{ 3, "COLLECT COINS" },
					{ 1, "SPEND BALLS" },
					{ 4, "CATCH CATS" },
					{ 5, "WALK" },
				}
			}
		};
	}
	
	/// <summary>
	/// Returns the text for key in the active language. Returns string.Empty when the language or
	/// key is absent, and when key is null, because the Dictionary indexer throws
	/// ArgumentNullException and that is caught too. Callers cannot tell a missing key from an
	/// intentionally empty value.
	/// </summary>
	public static string GetTextValue(string key)
	{
		// Empty string rather than null, so callers can concatenate or assign to a UI label
		// without a null check.
		string result = string.Empty;
		
		// Every miss is handled by catching the indexer's exception rather than by TryGetValue.
		// Frequent lookups of absent keys therefore pay the cost of throwing.
		try {
			// Two lookups: the first fails when activeLanguage has no table, the second when the
			// key is absent. Both land in the same catch.
			result = _localizedTexts[activeLanguage][key];
		} catch (Exception) { }
		
		return result;
	}
	
	/// <summary>
	/// Unlike the text getters, a miss returns null, so callers must null-check before assigning to
	/// an Image. A present key can also yield null when Resources.Load found no asset at its path
	/// during construction. Those two cases look the same here.
	/// </summary>
	public static Sprite GetSpriteValue(string key)
	{
		// Same two-step lookup as GetTextValue. A missing language, a missing key and a null key
		// all fall through to the catch.
		try {
			return _localizedSprites[activeLanguage][key];
		} catch (Exception) {
			// Null signals "no localized sprite". This getter has no empty-value equivalent for
			// sprites.
			return null;
		}
	}
	
	/// <summary>
	/// Looks up a cat's display name by id. An id with no entry returns string.Empty, not the
	/// id-zero "unknown" name. Callers that want the placeholder must pass zero themselves.
	/// </summary>
	public static string GetCatName(int id)
	{
		// Stays empty if either lookup below throws.
		string result = string.Empty;
		
		try {
			// Negative or unlisted ids throw KeyNotFoundException, which is swallowed.
			result = _localizedCats[activeLanguage][id];
		} catch (Exception) { }
		
		return result;
	}
	
	/// <summary>
	/// Returns the label for a rarity tier in the active language. An unlisted enum value,
	/// including a cast integer outside the defined members, returns string.Empty.
	/// </summary>
	public static string GetRarityText(Rarity type)
	{
		// Empty is returned for both a missing language and a missing rarity.
		string result = string.Empty;
		
		try {
			// Rarity is an enum key, so the lookup compares underlying values. Any integer cast to
			// Rarity is accepted as a key and simply misses if unlisted.
			result = _localizedRarity[activeLanguage][type];
		} catch (Exception) { }
		
		return result;
	}
	
	/// <summary>
	/// Achievement title by id. Pair it with GetAchiveText using the same id. A missing id gives an
	/// empty title rather than the id-zero placeholder.
	/// </summary>
	public static string GetAchiveName(int id)
	{
		// Empty string is the miss value, matching the other text getters.
		string result = string.Empty;
		
		try {
			// Throws and is caught for ids outside the table, so an out-of-range id shows as a
			// blank title.
			result = _localizedAchiveNames[activeLanguage][id];
		} catch (Exception) { }
		
		return result;
	}
	
	/// <summary>
	/// Achievement description by id, from a table separate from the titles. An id present in one
	/// table but not the other gives a title with a blank description, or the reverse.
	/// </summary>
	public static string GetAchiveText(int id)
	{
		// Left empty when the lookup fails.
		string result = string.Empty;
		
		try {
			// Same miss handling as GetAchiveName: the exception is caught and the empty result is
			// kept.
			result = _localizedAchivesText[activeLanguage][id];
		} catch (Exception) { }
		
		return result;
	}
	
	/// <summary>
	/// Despite the name, this returns the daily quest's title by quest-kind id, not a longer
	/// description. Unlisted ids give string.Empty.
	/// </summary>
	public static string GetQuestText(int id)
	{
		// Empty is kept when the id or language is not found.
		string result = string.Empty;
		
		try {
			// Keys here are quest kinds from the table above, where zero is the "unknown" entry.
			// Any other id not listed throws and is caught.
			result = _localizedDailyQuestNames[activeLanguage][id];
		} catch (Exception) { }
		
		return result;
	}
}
