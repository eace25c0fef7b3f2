-- The kiosk's local database, created on first start (DBManager.Create). Rows that arrive from
-- the server as whole objects keep them in a JSON column "data" beside the key columns that the
-- queries filter on.

CREATE TABLE IF NOT EXISTS kiosk_properties (
    name        TEXT PRIMARY KEY,
    value       TEXT,
    time_stamp  DATETIME
);

CREATE TABLE IF NOT EXISTS kiosk_config_settings (
    kiosk_config_id INTEGER PRIMARY KEY AUTOINCREMENT,
    setting_name    TEXT NOT NULL,
    setting_value   TEXT,
    user_id         INTEGER,
    change_date     DATETIME NOT NULL,
    sent_date       DATETIME
);

CREATE TABLE IF NOT EXISTS server_addresses (
    address_id  INTEGER PRIMARY KEY,
    type        INTEGER NOT NULL,
    priority    INTEGER NOT NULL,
    data        TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS users (
    user_id     INTEGER PRIMARY KEY,
    login       TEXT,
    password    TEXT,
    data        TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS kiosk_events (
    event_log_id    INTEGER PRIMARY KEY AUTOINCREMENT,
    event_source_id INTEGER NOT NULL,
    event_id        INTEGER NOT NULL,
    time_occured    DATETIME NOT NULL,
    bin_data        TEXT,
    sent_time       DATETIME
);

CREATE TABLE IF NOT EXISTS services (
    serv_id         INTEGER PRIMARY KEY,
    service_hash    TEXT,
    pay_method      INTEGER NOT NULL DEFAULT 0,
    integrity_data  INTEGER NOT NULL DEFAULT 0,
    data            TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS service_params (
    serv_id         INTEGER NOT NULL,
    page_param_name TEXT,
    varchar_value   TEXT,
    number_value    NUMERIC,
    multimedia_id   NUMERIC
);
CREATE INDEX IF NOT EXISTS service_params_serv ON service_params (serv_id);
CREATE INDEX IF NOT EXISTS service_params_name ON service_params (page_param_name, varchar_value);

CREATE TABLE IF NOT EXISTS services_technical_breaks (
    serv_id     INTEGER PRIMARY KEY,
    break_start DATETIME NOT NULL,
    break_end   DATETIME NOT NULL,
    data        TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS buttons (
    button_id   INTEGER PRIMARY KEY,
    hash        TEXT NOT NULL,
    data        TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS multimedia (
    multimedia_id   NUMERIC PRIMARY KEY,
    data            TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS payment_details_dictionary (
    key     TEXT PRIMARY KEY,
    data    TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS blacklist_details_dictionary (
    key     TEXT PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS languages (
    lang_dict_id    INTEGER NOT NULL,
    lang_id         INTEGER NOT NULL,
    lang_serv_id    INTEGER,
    sub_item        TEXT,
    value           TEXT
);
CREATE INDEX IF NOT EXISTS languages_lang ON languages (lang_id);

CREATE TABLE IF NOT EXISTS payment_method_types (
    id      INTEGER PRIMARY KEY AUTOINCREMENT,
    data    TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS statistic_types (
    statistic_type_id   INTEGER NOT NULL,
    statistic_author_id INTEGER NOT NULL,
    data                TEXT NOT NULL,
    PRIMARY KEY (statistic_type_id, statistic_author_id)
);

-- Kiosk statistics: one row per type, object and day; each event adds its value and counts one.
CREATE TABLE IF NOT EXISTS kiosk_statistics (
    kiosk_statistic_id  INTEGER PRIMARY KEY AUTOINCREMENT,
    statistic_type_id   INTEGER NOT NULL,
    statistic_object_id INTEGER,
    accounting_date     DATETIME NOT NULL,
    statistic_value     NUMERIC NOT NULL DEFAULT 0,
    statistic_count     INTEGER NOT NULL DEFAULT 0,
    need_to_send        INTEGER NOT NULL DEFAULT 1,
    last_send_date      DATETIME
);

CREATE TABLE IF NOT EXISTS play_list (
    play_list_id    INTEGER PRIMARY KEY,
    sort_order      INTEGER,
    data            TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS terminal_ads (
    ad_id       INTEGER PRIMARY KEY,
    is_active   INTEGER NOT NULL,
    data        TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS ui_resources (
    ui_resource_id  INTEGER PRIMARY KEY,
    multimedia_id   NUMERIC,
    data            TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS survey_profiles (
    survey_profile_id       INTEGER PRIMARY KEY,
    user_group_profile_id   INTEGER,
    data                    TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS survey_questions (
    question_id INTEGER PRIMARY KEY,
    data        TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS survey_profile_questions (
    survey_profile_id   INTEGER NOT NULL,
    survey_question_id  INTEGER NOT NULL
);

CREATE TABLE IF NOT EXISTS terminal_evaluation_configs (
    rating_type             INTEGER NOT NULL,
    rating_sub_type         INTEGER,
    client_interval_counter INTEGER NOT NULL DEFAULT 0,
    start_time              DATETIME NOT NULL,
    data                    TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS bill_accept_infos (
    denomination    INTEGER PRIMARY KEY,
    accept          INTEGER NOT NULL,
    routing         INTEGER NOT NULL,
    data            TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS cassettes (
    cass_id     INTEGER PRIMARY KEY AUTOINCREMENT,
    kiosk_id    INTEGER,
    capacity    INTEGER,
    time_open   DATETIME NOT NULL,
    time_close  DATETIME,
    user_id     INTEGER,
    is_partial_encashment INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS dispenser_products (
    product_id  INTEGER PRIMARY KEY AUTOINCREMENT,
    value       INTEGER NOT NULL
);

CREATE TABLE IF NOT EXISTS dispenser_cells (
    cell        INTEGER PRIMARY KEY,
    product_id  INTEGER NOT NULL
);

CREATE TABLE IF NOT EXISTS kiosk_devices (
    kiosk_dev_id            INTEGER PRIMARY KEY AUTOINCREMENT,
    device_type_id          INTEGER NOT NULL,
    device_model            TEXT,
    device_serial           TEXT,
    device_description      TEXT,
    time_installed          DATETIME NOT NULL,
    last_interaction_time   DATETIME,
    time_removed            DATETIME
);

CREATE TABLE IF NOT EXISTS kiosk_locks (
    kiosk_lock_id   INTEGER PRIMARY KEY,
    serv_id         INTEGER NOT NULL,
    time_open       DATETIME NOT NULL,
    time_close      DATETIME
);

CREATE TABLE IF NOT EXISTS payment_sign_certificates (
    payment_sign_certificate_id INTEGER PRIMARY KEY AUTOINCREMENT,
    cert_type           INTEGER NOT NULL,
    private_key         TEXT NOT NULL,
    public_key          TEXT NOT NULL,
    cert_thumbprint     TEXT,
    time_created        DATETIME NOT NULL,
    sent_time           DATETIME
);

CREATE TABLE IF NOT EXISTS request_cache (
    serv_id         INTEGER NOT NULL,
    request_type    TEXT,
    pay_method_id   INTEGER,
    pay_amount      NUMERIC,
    props           TEXT NOT NULL,
    data            TEXT NOT NULL
);

PRAGMA user_version = 1;
